// Stand-in for Unity's UI package (UnityEngine.UI) and event system (UnityEngine.EventSystems),
// with the members the scripts under src/ call. Nothing is drawn; the host sends pointer events.
namespace UnityEngine.UI
{
    // A UI graphic; an object holds one at most.
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text;
        public Font font;
        public int fontSize = 14;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Scrollbar : MonoBehaviour { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
