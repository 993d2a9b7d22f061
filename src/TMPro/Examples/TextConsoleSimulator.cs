/*
 * Declares a TextConsoleSimulator MonoBehaviour that has no members of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TMPro.Examples
{
    public class TextConsoleSimulator : MonoBehaviour
    {
    }
}
