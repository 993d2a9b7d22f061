/*
 * Holds angle, speed and curve multipliers, all zero unless set, plus a private struct of angle
 * range, angle and speed.
 */
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
    public class VertexJitter : MonoBehaviour
    { 
        public float AngleMultiplier;
        public float SpeedMultiplier;
        public float CurveScale;

        private struct VertexAnim
        {
            public float angleRange;
            public float angle;
            public float speed;
        }
    }
}
