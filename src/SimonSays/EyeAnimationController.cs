/*
 * Plays an eye animation for the position of each button that is shown or tapped. It does this by
 * listening for ShowButtonEvent and TapButtonEvent on GlobalEvents while the component is enabled.
 * Both handlers map the button's ButtonPosition through the Data table set in the inspector to an
 * animation name.
 */
using Utils;
using UnityEngine;

namespace SimonSays
{
	public class EyeAnimationController : MonoBehaviour
	{
		[System.Serializable]
		private struct Data
		{
			public SSButton.ButtonPlace position;
			public string animationName;
		}

		[SerializeField]
		private AnimationController animationController;

		[SerializeField]
		private Data[] animations;

		private void OnEnable()
		{
            if (DebugUtil.ShowDebugs)
            {
                Debug.Log("[EyeAnimationController] Adding Eventlisteners");
            }
			GlobalEvents.AddListener<ShowButtonEvent>(ShowButtonEventHandler);
			GlobalEvents.AddListener<TapButtonEvent>(TapButtonEventHandler);
		}

		private void OnDisable()
		{
            if (DebugUtil.ShowDebugs)
            {
                Debug.Log("[EyeAnimationController] Removing Eventlisteners");
            }
			// This mirrors the subscriptions made in OnEnable, so a disabled or destroyed
			// controller stops receiving events.
			GlobalEvents.RemoveListener<ShowButtonEvent>(ShowButtonEventHandler);
			GlobalEvents.RemoveListener<TapButtonEvent>(TapButtonEventHandler);
		}

		private void ShowButtonEventHandler(ShowButtonEvent obj)
		{
			CheckButtonPosition(obj.Button.ButtonPosition);
		}

		private void TapButtonEventHandler(TapButtonEvent obj)
		{
            CheckButtonPosition(obj.Button.ButtonPosition);
		}

		/// <summary>
		/// The first entry with a matching position wins and any later duplicates are ignored. A
		/// position with no entry plays nothing.
		/// </summary>
		private void CheckButtonPosition(SSButton.ButtonPlace buttonPosition)
		{
            for (int i = 0; i < this.animations.Length; i++)
			{
				if (animations[i].position == buttonPosition)
				{
					animationController.Play(animations[i].animationName);
					break;
				}
			}
		}
	}
}
