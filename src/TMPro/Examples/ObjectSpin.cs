/*
 * Holds a spin speed, a rotation range of 50 and a motion kind chosen from rotation,
 * back-and-forth or translation.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class ObjectSpin : MonoBehaviour
    {
        public enum MotionType { Rotation, BackAndForth, Translation }
        public float SpinSpeed = 5.0f;
        public int RotationRange = 50;
        public MotionType Motion = MotionType.Rotation;
    }
}
