/*
 * Accepts digits for a fixed phone layout by caret position, appending each accepted digit to the
 * end of the text and adding a bracket or dash after certain digits; returning (char)0 rejects the
 * keystroke.
 */
using UnityEngine;


namespace TMPro
{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom text input validation function.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // A caret before the start or past the end of the text is rejected at once.
            if (pos < 0 || pos > text.Length)
                return (char)0;

            // Typing 1234567890123 builds 1(2345)6789-0123, with the caret ending at 16.
            switch (pos)
            {
                case 0: // Country Code
                    if (ch < '0' || ch > '9') return (char)0;
                    // Two characters are added here, so the caret jumps past the bracket to 2.
                    text += ch;
                    // Adding (
                    text += '(';
                    // Update Caret position
                    pos += 2;
                    return ch;
                case 2:
                case 3:
                case 4:
                    if (ch < '0' || ch > '9') return (char)0;
                    text += ch;
                    pos += 1;
                    return ch;
                case 5: // Area Code
                    if (ch < '0' || ch > '9') return (char)0;
                    text += ch;
                    // Inserting closing bracket.
                    text += ')';
                    // Update Caret position
                    pos += 2;
                    return ch;
                
                case 7: // Exchange Code.
                case 8:
                case 9:
                    if (ch < '0' || ch > '9') return (char)0;
                    text += ch;
                    pos += 1;
                    return ch;               
                
                case 10: // Line Code
                    if (ch < '0' || ch > '9') return (char)0;
                    text += ch;
                    text += '-';
                    pos += 2;
                    return ch;
                case 12:
                case 13:
                case 14:
                case 15: // Service Code
                    if (ch < '0' || ch > '9') return (char)0;
                    text += ch;
                    pos += 1;
                    return ch;
                // Positions 1, 6 and 11 hold the inserted punctuation and 16 is past the last
                // digit, so typing there is rejected.
                default:
                    return (char)0;
            }
        }
    }

}
