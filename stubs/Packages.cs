// Stand-ins for Cinemachine and the post-processing stack: the scripts under src/ only name them.
namespace Cinemachine
{
    public class CinemachineVirtualCamera : UnityEngine.MonoBehaviour { }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : MonoBehaviour { }
}
