/*
 * Holds a TMP_TextEventHandler reference that is assigned in the inspector.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class TMP_TextEventCheck : MonoBehaviour
    {
        public TMP_TextEventHandler TextEventHandler;
    }
}
