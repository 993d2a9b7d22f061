/*
 * Holds an anchor position that defaults to top left and is chosen from the four screen corners
 * listed in its nested enum.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class TMPro_InstructionOverlay : MonoBehaviour
    {
        public FpsCounterAnchorPositions AnchorPosition = FpsCounterAnchorPositions.TopLeft;
        public enum FpsCounterAnchorPositions { TopLeft, BottomLeft, TopRight, BottomRight }
    }
}
