using UnityEngine;
using UnityEngine.EventSystems;

namespace TMPro.Examples
{
    /// <summary>
    /// When the pointer enters over a link in this text, shows a popup with the link's ID.
    /// </summary>
    [RequireComponent(typeof(TMP_Text))]
    public class TMP_TextSelector_A : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {

        [SerializeField]
        private RectTransform TextPopup_Prefab_01;
        private RectTransform m_TextPopup_RectTransform;
        private TextMeshProUGUI m_TextPopup_TMPComponent;

        private TMP_Text m_TextComponent;

        void Awake()
        {
            // RequireComponent puts a TMP_Text on this object when the script is added in the
            // editor.
            m_TextComponent = GetComponent<TMP_Text>();
        }

        // Called when the mouse enters the selectable area for links
        public void OnPointerEnter(PointerEventData eventData)
        {
            // Check if Mouse Intersects any of the links.
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(m_TextComponent, eventData.position, m_TextComponent.canvas.worldCamera);

            // The canvas's camera is null for a Screen Space Overlay canvas. The lookup returns -1
            // when the pointer is over no link.
            if (linkIndex != -1)// is the mouse over a link?
            {
                // Setup the Popup Panel GameObject
                if (m_TextPopup_RectTransform == null)
                {
                    // The popup is created once, as a child of this text, and reused on later
                    // hovers.
                    GameObject go = Instantiate(TextPopup_Prefab_01.gameObject, transform.position, Quaternion.identity, transform);
                    m_TextPopup_RectTransform = go.GetComponent<RectTransform>();
                    m_TextPopup_TMPComponent = go.GetComponentInChildren<TextMeshProUGUI>();

                    // Stays hidden until its text, size and position are set below.
                    go.SetActive(false);
                }
                
                // Get information about the link.
                TMP_LinkInfo linkInfo = m_TextComponent.textInfo.linkInfo[linkIndex];

                // If Link has an ID, we assign that to the popup.
                string linkIDText = linkInfo.GetLinkID();
                // A link with no ID leaves the popup showing its previous text.
                if (!string.IsNullOrEmpty(linkIDText))
                {
                    m_TextPopup_TMPComponent.text = linkIDText;
                }

                // Set the size of the popup RectTransform
                m_TextPopup_RectTransform.sizeDelta = new Vector2(m_TextPopup_TMPComponent.preferredWidth + 10, m_TextPopup_TMPComponent.preferredHeight + 10);

                // Position Popup
                Vector2 localMousePosition;
                
                // Converts the pointer into this text's local space, where the popup, its child, is
                // placed. The popup is sized with 10 units of padding on the text's preferred size.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, eventData.position, m_TextComponent.canvas.worldCamera, out localMousePosition);                 
                m_TextPopup_RectTransform.anchoredPosition = localMousePosition;

                m_TextPopup_RectTransform.gameObject.SetActive(true);
            }
        }

        // Called when the mouse exits the selectable area for links
        public void OnPointerExit(PointerEventData eventData)
        {
            // Disable any popup
            if (m_TextPopup_RectTransform != null)
                m_TextPopup_RectTransform.gameObject.SetActive(false);
        }
    }
}
