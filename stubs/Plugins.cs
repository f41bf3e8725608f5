// Stand-ins for plug-ins the scripts name (not their code): SWS splineMove (walks a passenger
// along a path) and EVP VehicleCameraController (follows the bus), which the scripts only switch
// on and off, and the DOTween and SceneManagement namespaces, from which nothing is called.
namespace SWS
{
	public class splineMove : UnityEngine.MonoBehaviour { }
}

namespace EVP
{
	public class VehicleCameraController : UnityEngine.MonoBehaviour { }
}

namespace DG.Tweening { }

namespace UnityEngine.SceneManagement { }
