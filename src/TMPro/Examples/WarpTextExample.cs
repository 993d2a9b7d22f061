/*
 * Holds a vertex AnimationCurve plus angle, speed and curve-scale multipliers, each defaulting to
 * 1.
 */
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
    public class WarpTextExample : MonoBehaviour
    {
        public AnimationCurve VertexCurve;
        public float AngleMultiplier = 1.0f;
        public float SpeedMultiplier = 1.0f;
        public float CurveScale = 1.0f;
    }
}
