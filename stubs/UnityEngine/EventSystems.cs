// Stand-in for Unity's UnityEngine.EventSystems.EventSystem (present so the namespace resolves; raises no events).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
