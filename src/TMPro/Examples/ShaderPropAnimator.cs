using UnityEngine;
using System.Collections;

namespace TMPro.Examples
{
    // Script used to animate a series of glow properties on a second material instance
    public class ShaderPropAnimator : MonoBehaviour
    {
        public AnimationCurve GlowCurve;

        public float m_frame = 0f;

        IEnumerator Start()
        {
            Renderer renderer = GetComponent<Renderer>();
            // renderer.material gives this renderer its own copy, so other objects using the
            // material are not changed.
            Material mat = renderer.material;

            while (true)
            {
                float glow = GlowCurve.Evaluate(m_frame);
                mat.SetFloat(ShaderUtilities.ID_GlowPower, glow);
                // The curve is sampled at 0.2 times the elapsed time, so after 5 s it reads
                // GlowCurve at 1.
                m_frame += Time.deltaTime * 0.2f;
            
                yield return 0;
            }
        }
    }
}
