using UnityEngine;

namespace TMPro.Examples
{
    /// <summary>
    /// This simple script allows to calculate and display the frame rate in both the Unity Editor and in a built player.
    /// </summary>
    public class TMP_UiFrameRateCounter : MonoBehaviour
    {
        public float UpdateInterval = 5.0f;
        public FpsCounterAnchorPositions AnchorPosition = FpsCounterAnchorPositions.BottomRight;
        /// <summary>
        /// A separate type from TMP_FrameRateCounter's enum of the same name; values do not convert
        /// between them implicitly.
        /// </summary>
        public enum FpsCounterAnchorPositions { TopLeft, BottomLeft, TopRight, BottomRight }
    }
}
