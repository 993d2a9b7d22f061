using System;
using UnityEngine;


namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Validate the input of the text object.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Returning char 0 rejects the key. Accepted digits are always appended at the end of
            // the text, whatever pos was.
            if (char.IsDigit(ch) == false)
                return (char)0;

            text += ch;
            pos += 1;

            return ch; //Return valid character
        }
    }
}
