/*
 * Declares a TeleType MonoBehaviour that has no members of its own.
 */
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
    public class TeleType : MonoBehaviour
    {
    }
}
