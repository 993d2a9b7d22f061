using UnityEngine;

namespace TMPro.Examples
{
    /// <summary>
    /// Simple Camera Controller used to control the Main Camera of a scene in relation to a given target.
    /// </summary>
    public class CameraController : MonoBehaviour
    {
        /// <summary>
        /// No explicit values: inserting a member before the end shifts the saved choice of
        /// existing components.
        /// </summary>
        public enum CameraModes { Follow, Isometric, Free }

        public Transform CameraTarget;

        /// <summary>
        /// The defaults sit inside their bounds: 50 in [2, 100].
        /// </summary>
        public float FollowDistance = 50.0f;
        public float MaxFollowDistance = 100f;
        public float MinFollowDistance = 2f;

        /// <summary>
        /// Likewise, 30 falls within [1, 85].
        /// </summary>
        public float ElevationAngle = 30.0f;
        public float MaxElevationAngle = 85f;
        public float MinElevationAngle = 1f;

        public float OrbitalAngle = 0f;
        public CameraModes CameraMode = CameraModes.Follow;

        public bool MovementSmoothing = false;
        public bool RotationSmoothing = false;
        public float MovementSmoothingValue = 25f;
        public float RotationSmoothingValue = 5.0f;

        public float MoveSensitivity = 2.0f;
    }
}
