/*
 * Holds a vertex AnimationCurve together with a curve scale and a shear amount, each defaulting to
 * 1.
 */
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
    public class SkewTextExample : MonoBehaviour
    {
        public AnimationCurve VertexCurve;
        public float CurveScale = 1.0f;
        public float ShearAmount = 1.0f;
    }
}
