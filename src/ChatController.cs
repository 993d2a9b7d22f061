/*
 * Holds inspector references to a TextMeshPro input field, a text output and a scrollbar.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ChatController : MonoBehaviour
{
    public TMP_InputField ChatInputField;
    public TMP_Text ChatDisplayOutput;
    public Scrollbar ChatScrollbar;
}
