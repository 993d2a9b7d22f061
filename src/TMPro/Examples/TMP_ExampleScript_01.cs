/*
 * Selects a TextMeshPro or TextMeshProUGUI object kind through an enum, plus an isStatic flag.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class TMP_ExampleScript_01 : MonoBehaviour
    {
        public enum objectType
        {
            TextMeshPro = 0,
            TextMeshProUGUI = 1
        };

        public objectType ObjectType;
        public bool isStatic;
    }
}
