using UnityEngine;

namespace SimonSays
{
    /// <summary>
    /// A player's set of reaction animations, referenced by SSMulitplayerInfo.
    /// </summary>
    public class PlayRandomAnimation : MonoBehaviour
    {
    }
}
