/*
 * Sets up UI text. BenchmarkType 0 adds a TextMeshProUGUI at size 48 in white and moves this
 * object's RectTransform through 12 fixed local offsets, rewriting the text at each step, so it
 * ends at (0, -2, 0) showing Cube - 11. Any other value adds a legacy Text at size 48 and, for
 * each of the 12 strings, clones the object under the canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;

namespace TMPro.Examples
{
    public class Benchmark01_UGUI : MonoBehaviour
    {
        public int BenchmarkType = 0;
        /// <summary>
        /// Read only by the legacy Text path, where it must be assigned because clones are parented
        /// to its transform.
        /// </summary>
        public Canvas canvas;
        public TMP_FontAsset TMProFont;         // TextMeshPro Font Asset
        public Font TextMeshFont;

        IEnumerator Start()
        {
            if (BenchmarkType == 0)
            {
                TextMeshProUGUI m_textMeshPro = gameObject.AddComponent<TextMeshProUGUI>();
                m_textMeshPro.font = TMProFont;
                m_textMeshPro.fontSize = 48;
                m_textMeshPro.color = Color.white;
                
                Vector3 pos_center = Vector3.zero;
                
                for (int j = 0; j < 12; j++)
                {
                    // Adding a UI text component gives the object a RectTransform, and this lookup
                    // returns that same one at every step.
                    RectTransform childRT = this.gameObject.GetComponent<RectTransform>();
                    
                    // Step 0 is the origin, 1 to 8 go clockwise around it at one unit from
                    // directly above, and 9 to 11 are two units up, right and down; because the
                    // positions are local, they are relative to the parent.
                    if (j == 0)
                        childRT.localPosition = pos_center;
                    else if (j == 1)
                        childRT.localPosition = pos_center + new Vector3(0f, 1f, 0f);
                    else if (j == 2)
                        childRT.localPosition = pos_center + new Vector3(1f, 1f, 0);
                    else if (j == 3)
                        childRT.localPosition = pos_center + new Vector3(1f, 0, 0);
                    else if (j == 4)
                        childRT.localPosition = pos_center + new Vector3(1f, -1f, 0);
                    else if (j == 5)
                        childRT.localPosition = pos_center + new Vector3(0, -1f, 0f);
                    else if (j == 6)
                        childRT.localPosition = pos_center + new Vector3(-1f, -1f, 0);
                    else if (j == 7)
                        childRT.localPosition = pos_center + new Vector3(-1f, 0, 0);
                    else if (j == 8)
                        childRT.localPosition = pos_center + new Vector3(-1f, 1f, 0);
                    else if (j == 9)
                        childRT.localPosition = pos_center + new Vector3(0f, 2f, 0);
                    else if (j == 10)
                        childRT.localPosition = pos_center + new Vector3(2f, 0, 0);
                    else if (j == 11)
                        childRT.localPosition = pos_center + new Vector3(0f, -2f, 0);
                    
                    // Set text values.
                    m_textMeshPro.text = "Cube - " + j.ToString();
                }
                
                yield return null;
            }
            else
            {
                Text m_text = this.gameObject.AddComponent<Text>();
                m_text.font = TextMeshFont;
                m_text.fontSize = 48;
                
                // There is no position loop here; the original keeps its place and ends showing
                // Cube - 11.
                for (int j = 0; j < 12; j++)
                {
                    m_text.text = "Cube - " + j.ToString();
                    // Each clone copies the whole object with the text just set, is parented to
                    // the canvas, and is placed at the world origin. This gives Cube - 0 through
                    // Cube - 11. The clone's copy of this script is switched off before its Start.
                    Instantiate(m_text, Vector3.zero, Quaternion.identity, canvas.transform).GetComponent<Benchmark01_UGUI>().enabled = false;
                }
            }
        }
    }
}
