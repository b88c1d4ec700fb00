// Stand-in for the Vuforia SDK's camera-side behaviours; they only exist to be found and enabled or disabled.
using UnityEngine;

namespace Vuforia
{
	public class VuforiaBehaviour : MonoBehaviour { }
	public class VideoBackgroundBehaviour : MonoBehaviour { }
	public class HideExcessAreaBehaviour : MonoBehaviour { }
	public class BackgroundPlaneBehaviour : MonoBehaviour { }
	public class WireframeBehaviour : MonoBehaviour { }
}
