using UnityEngine;

namespace SimonSays {
	/// <summary>
	/// A Simon Says button; its place on the board is set in the scene.
	/// </summary>
	public class SSButton : MonoBehaviour {
		public enum ButtonPlace {
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight
		}

		[SerializeField]
		private ButtonPlace buttonPosition;

		public ButtonPlace ButtonPosition {
			get { return buttonPosition; }
		}
	}
}
