/*
 * Sets up one text object, adding a TextMeshPro component when BenchmarkType is 0 and a legacy
 * TextMesh for any other value, each given its configured font at size 14 and centered. A 12-step
 * loop then moves this same object through fixed offsets around the origin and rewrites the text
 * at each step. Only the last step's state remains: offset (0, -2, 0) and the text Cube - 11.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class Benchmark01_ShadowMesh : MonoBehaviour
{
    public int BenchmarkType = 0;
    public TMP_FontAsset TMProFont;         // TextMeshPro Font Asset
    public Font TextMeshFont;

    /// <summary>
    /// Start returns IEnumerator, so Unity runs it as a coroutine; the TextMeshPro branch yields
    /// one frame before ending, while the other branch finishes in the same frame.
    /// </summary>
    IEnumerator Start()
    {
        if (BenchmarkType == 0)
        {
            TextMeshPro m_textMeshPro = gameObject.AddComponent<TextMeshPro>();
            m_textMeshPro.font = TMProFont;
            m_textMeshPro.fontSize = 14;
            m_textMeshPro.alignment = TextAlignmentOptions.Center;

            Vector3 pos_center = Vector3.zero;

            for (int j = 0; j < 12; j++)
            {
                // childT is this object's own transform, so every step overwrites the previous
                // position.
                Transform childT = this.transform;

                // Steps 1 to 8 walk the ring one unit from the center, clockwise from straight
                // above, and steps 9 to 11 sit two units up, right and down.
                if (j == 0)
                    childT.position = pos_center;
                else if (j == 1)
                    childT.position = pos_center + new Vector3(0f, 1f, 0f);
                else if (j == 2)
                    childT.position = pos_center + new Vector3(1f, 1f, 0);
                else if (j == 3)
                    childT.position = pos_center + new Vector3(1f, 0, 0);
                else if (j == 4)
                    childT.position = pos_center + new Vector3(1f, -1f, 0);
                else if (j == 5)
                    childT.position = pos_center + new Vector3(0, -1f, 0f);
                else if (j == 6)
                    childT.position = pos_center + new Vector3(-1f, -1f, 0);
                else if (j == 7)
                    childT.position = pos_center + new Vector3(-1f, 0, 0);
                else if (j == 8)
                    childT.position = pos_center + new Vector3(-1f, 1f, 0);
                else if (j == 9)
                    childT.position = pos_center + new Vector3(0f, 2f, 0);
                else if (j == 10)
                    childT.position = pos_center + new Vector3(2f, 0, 0);
                else if (j == 11)
                    childT.position = pos_center + new Vector3(0f, -2f, 0);
                
                // The text is replaced, not appended, at each step.
                m_textMeshPro.text = "Cube - " + j.ToString();
            }

            yield return null;
        }
        else
        {
            // TextMeshFont is used only here, and TMProFont only in the other branch.
            TextMesh m_textMesh = gameObject.AddComponent<TextMesh>();
            m_textMesh.font = TextMeshFont;
            m_textMesh.fontSize = 14;
            m_textMesh.alignment = TextAlignment.Center;

            Vector3 pos_center = Vector3.zero;

            for (int j = 0; j < 12; j++)
            {
                // This branch sets localPosition, so the offsets are relative to any parent, while
                // the TextMeshPro branch sets world position.
                Transform childT = this.gameObject.transform;

                if (j == 0)
                    childT.localPosition = pos_center;
                else if (j == 1)
                    childT.localPosition = pos_center + new Vector3(0f, 1f, 0f);
                else if (j == 2)
                    childT.localPosition = pos_center + new Vector3(1f, 1f, 0);
                else if (j == 3)
                    childT.localPosition = pos_center + new Vector3(1f, 0, 0);
                else if (j == 4)
                    childT.localPosition = pos_center + new Vector3(1f, -1f, 0);
                else if (j == 5)
                    childT.localPosition = pos_center + new Vector3(0, -1f, 0f);
                else if (j == 6)
                    childT.localPosition = pos_center + new Vector3(-1f, -1f, 0);
                else if (j == 7)
                    childT.localPosition = pos_center + new Vector3(-1f, 0, 0);
                else if (j == 8)
                    childT.localPosition = pos_center + new Vector3(-1f, 1f, 0);
                else if (j == 9)
                    childT.localPosition = pos_center + new Vector3(0f, 2f, 0);
                else if (j == 10)
                    childT.localPosition = pos_center + new Vector3(2f, 0, 0);
                else if (j == 11)
                    childT.localPosition = pos_center + new Vector3(0f, -2f, 0);

                m_textMesh.text = "Cube - " + j.ToString();
            }
        }
    }
}
