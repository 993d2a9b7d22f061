/*
 * Holds four multipliers, for angle, speed, scale and rotation, each defaulting to 1.
 */
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
    public class VertexShakeA : MonoBehaviour
    {   
        public float AngleMultiplier = 1.0f;
        public float SpeedMultiplier = 1.0f;
        public float ScaleMultiplier = 1.0f;
        public float RotationMultiplier = 1.0f;
    }
}
