using Utils;

namespace SimonSays {
	/// <summary>
	/// Each tap toggles freestyle: the first starts it, the next stops it.
	/// </summary>
	public class SSFreestyleButton : Tap {
		private bool freestyle;

		protected override void OnTap() {
			base.OnTap();
			TapEventHandler();
		}

		public void TapEventHandler() {
			freestyle = !freestyle;
			if (freestyle) {
				GlobalEvents.Invoke<StartFreestyleEvent>(new StartFreestyleEvent());
			} else {
				GlobalEvents.Invoke<StopFreestyleEvent>(new StopFreestyleEvent());
			}
		}
	}
}
