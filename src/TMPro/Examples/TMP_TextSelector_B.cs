/*
 * Builds a hidden link popup lazily: the first pointer entry clones the popup prefab as a child of
 * this text and caches its RectTransform and the TextMeshProUGUI found in it, and later entries
 * reuse that cached copy.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace TMPro.Examples
{
    [RequireComponent(typeof(TMP_Text))]
    public class TMP_TextSelector_B : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IPointerUpHandler
    {

        public RectTransform TextPopup_Prefab_01;
        private RectTransform m_TextPopup_RectTransform;
        private TextMeshProUGUI m_TextPopup_TMPComponent;
        
        // Called when the mouse enters the selectable area for links
        public void OnPointerEnter(PointerEventData eventData)
        {
            Setup_PopupPanel();
        }

        // Called when the mouse exits the selectable area for links
        public void OnPointerExit(PointerEventData eventData)
        {
        }

        public void OnPointerClick(PointerEventData eventData)
        {
        }

        public void OnPointerUp(PointerEventData eventData)
        {
        }

        void Setup_PopupPanel()
        {
            // Setup the Popup Panel GameObject
            if (m_TextPopup_RectTransform == null)
            {
                // TextPopup_Prefab_01 must be assigned before the first pointer entry, since its
                // gameObject is read here.
                GameObject go = Instantiate(TextPopup_Prefab_01.gameObject, transform.position, Quaternion.identity, transform);
                m_TextPopup_RectTransform = go.GetComponent<RectTransform>();
                m_TextPopup_TMPComponent = go.GetComponentInChildren<TextMeshProUGUI>();

                // The clone starts inactive, so entering only prepares it.
                go.SetActive(false);
            }
        }
    }
}
