/*
 * Declares the SimonSays event classes, all derived from SSIEvent. Most carry no data and act only
 * as signals told apart by their class. A few carry the button or animation controller that their
 * handlers need.
 */
using UnityEngine;

namespace SimonSays {
	public class ButtonShowedEvent : SSIEvent {

		public ButtonShowedEvent() {

		}
	}

	public class OnHelpButtonPressed : SSIEvent {

		public OnHelpButtonPressed() {
		}
	}

	public class OnItemShowedEvent : SSIEvent {
		public OnItemShowedEvent() {
		}
	}


	public class OnShowAnimationPlayed : SSIEvent {
		/// <summary>
		/// This is a public field, so any handler can replace the controller after the event is
		/// built.
		/// </summary>
		public Utils.AnimationController AnimController;

		public OnShowAnimationPlayed(Utils.AnimationController animController) {
			this.AnimController = animController;
		}
	}

	public class OnShowItemEvent : SSIEvent {

		public OnShowItemEvent() {
		}
	}



	public class OnTapAnimationPlayed : SSIEvent {
		public Utils.AnimationController AnimController;

		public OnTapAnimationPlayed(Utils.AnimationController animController) {
			this.AnimController = animController;
		}
	}

	public class RoundCompletedEvent : SSIEvent {

		public RoundCompletedEvent() {
		}
	}

	/// <summary>
	/// EyeAnimationController reads Button.ButtonPosition from this event and from TapButtonEvent
	/// without a null check, so both need a non-null button.
	/// </summary>
	public class ShowButtonEvent : SSIEvent {
		/// <summary>
		/// Only the constructor sets this, so the button stays fixed for the event's lifetime.
		/// </summary>
		public SSButton Button { get; private set; }

		public ShowButtonEvent(SSButton button) {
			this.Button = button;
		}
	}

	public class StartFreestyleEvent : SSIEvent {

		public StartFreestyleEvent() {
		}
	}

	public class StartGameEvent : SSIEvent {

		public StartGameEvent() {

		}
	}

	public class StopFreestyleEvent : SSIEvent {

		public StopFreestyleEvent() {
		}
	}

	public class TapButtonEvent : SSIEvent {
		public SSButton Button { get; private set; }

		public TapButtonEvent(SSButton button) {
			this.Button = button;
		}
	}

	public class WrongButtonPressedEvent : SSIEvent {

		public WrongButtonPressedEvent() {
		}
	}
}
