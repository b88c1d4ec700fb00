using UnityEngine;

namespace SimonSays
{
    /// <summary>
    /// A player's game controller, referenced by SSMulitplayerInfo.
    /// </summary>
    public class SSMultiplayerGameController : MonoBehaviour
    {
    }
}
