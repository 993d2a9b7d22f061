/*
 * Declares a VertexColorCycler MonoBehaviour that has no members of its own.
 */
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
    public class VertexColorCycler : MonoBehaviour
    {
    }
}
