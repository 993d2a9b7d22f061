// Stand-in for TextMesh Pro (TMPro): text components, link info and input validation, with the
// members the scripts under src/ call. No glyphs: each character takes a plain cell, fontSize
// high and half as wide, in one line from the object's position (its top left) to the right.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, Center }

    public class TMP_FontAsset : Object { }

    public abstract class TMP_InputValidator : Object
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_InputField : MonoBehaviour { }
    public class TMP_TextEventHandler : MonoBehaviour { }

    public static class ShaderUtilities
    {
        public static int ID_GlowPower = 1;
    }

    public struct TMP_LinkInfo
    {
        internal string id;
        internal int first, length;
        public string GetLinkID() => id;
    }

    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo;
    }

    public abstract class TMP_Text : Graphic
    {
        public string text;
        public TMP_FontAsset font;
        public float fontSize = 36f;
        public TextAlignmentOptions alignment;

        public Canvas canvas
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null) return c;
                }
                return null;
            }
        }

        public float preferredWidth => Layout(null) * fontSize / 2f;
        public float preferredHeight => Layout(null) > 0 ? fontSize : 0f;

        public TMP_TextInfo textInfo
        {
            get
            {
                var links = new List<TMP_LinkInfo>();
                Layout(links);
                return new TMP_TextInfo { linkInfo = links.ToArray() };
            }
        }

        // Counts the visible characters, and finds the <link="id">...</link> runs among them.
        int Layout(List<TMP_LinkInfo> links)
        {
            int visible = 0;
            var open = new TMP_LinkInfo();
            foreach (Match m in Regex.Matches(text ?? "", "<link=\"?([^\">]*)\"?>|</link>|<[^>]+>|.", RegexOptions.Singleline))
            {
                if (m.Groups[1].Success) open = new TMP_LinkInfo { id = m.Groups[1].Value, first = visible };
                else if (m.Value == "</link>") links?.Add(new TMP_LinkInfo { id = open.id, first = open.first, length = visible - open.first });
                else if (m.Length == 1) visible++;
            }
            return visible;
        }
    }

    public class TextMeshPro : TMP_Text { }
    public class TextMeshProUGUI : TMP_Text { }

    public static class TMP_TextUtilities
    {
        // The index of the link whose characters' cells hold the point, else -1. A camera maps the
        // screen point into the world; with none (an overlay canvas) they are the same.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            if (camera != null) position = camera.ScreenToWorldPoint(position);
            Vector3 origin = text.transform.position;
            if (position.x < origin.x || position.y > origin.y || position.y < origin.y - text.fontSize) return -1;
            int cell = (int)((position.x - origin.x) / (text.fontSize / 2f));
            TMP_LinkInfo[] links = text.textInfo.linkInfo;
            for (int i = 0; i < links.Length; i++)
            {
                if (cell >= links[i].first && cell < links[i].first + links[i].length) return i;
            }
            return -1;
        }
    }
}
