/*
 * Holds angle, speed and curve-scale multipliers, each defaulting to 1.
 */
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
    public class VertexShakeB : MonoBehaviour
    {
        public float AngleMultiplier = 1.0f;
        public float SpeedMultiplier = 1.0f;
        public float CurveScale = 1.0f;
    }
}
