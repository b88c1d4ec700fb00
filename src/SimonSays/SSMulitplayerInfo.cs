/*
 * Holds one player's scene references for multiplayer SimonSays and announces the player on
 * GlobalEvents at Start so other code can pick it up. The serialized fields are set in the
 * inspector and exposed through read-only properties. OnPlayerTappedButton carries a tapped
 * button. Both event classes implement SSIEvent and IEvent.
 */
using UnityEngine;
using Utils;

namespace SimonSays
{
    public class OnPlayerCreatedEvent : SSIEvent, IEvent
    {
        public SSMulitplayerInfo playerInfo;

        public OnPlayerCreatedEvent(SSMulitplayerInfo playerInfo)
        {
           this.playerInfo = playerInfo;
        }
    }

    public class OnPlayerTappedButton : SSIEvent, IEvent
    {
        public SSButton Button;

        public OnPlayerTappedButton(SSButton button)
        {
            this.Button = button;
        }
    }

    public class SSMulitplayerInfo : MonoBehaviour
    {
        [SerializeField]
        private Camera cam;

        [SerializeField]
        private SSMultiplayerGameController gameController;

        [SerializeField]
        private PlayRandomAnimation correctAnimations;

        [SerializeField]
        private PlayRandomAnimation wrongAnimations;

        [SerializeField, Tooltip("These objects will be disabled if it's not this players turn")]
        private GameObject[] conflictObjects;

        public Camera Cam
        {
            get { return this.cam; }
        }

        public SSMultiplayerGameController GameController
        {
            get { return this.gameController; }
        }

        public PlayRandomAnimation CorrectAnimations
        {
            get { return this.correctAnimations; }
        }

        public PlayRandomAnimation WrongAnimations
        {
            get { return this.wrongAnimations; }
        }

        /// <summary>
        /// The stored array itself is returned, so callers can change its elements.
        /// </summary>
        public GameObject[] ConflictObjects
        {
            get { return this.conflictObjects; }
        }

        /// <summary>
        /// Unity runs Start after the Awake and OnEnable of every object loaded with the scene.
        /// Listeners that subscribe there are already registered when this event fires.
        /// </summary>
        private void Start()
        {
            GlobalEvents.Invoke(new OnPlayerCreatedEvent(this));
        }
    }
}
