using UnityEngine;

namespace TMPro.Examples
{
    /// <summary>
    /// This simple script allows to calculate and display the frame rate in both the Unity Editor and in a built player.
    /// </summary>
    public class TMP_FrameRateCounter : MonoBehaviour
    {
        public float UpdateInterval = 5.0f;
        public FpsCounterAnchorPositions AnchorPosition = FpsCounterAnchorPositions.BottomRight;
        /// <summary>
        /// A nested enum, so it is a distinct type from the enums of the same name in the other
        /// counter classes.
        /// </summary>
        public enum FpsCounterAnchorPositions { TopLeft, BottomLeft, TopRight, BottomRight }
    }
}
