/*
 * Opens an on-screen IMGUI debug panel after exactly three touches are held for three unscaled
 * seconds. Awake collects every DebugMenuComponent among its children, calls OnCreate on each and
 * hands them to a DebugMenuHeader. While the panel is open, OnGUI draws the header's button row
 * and then the tab it returns in the area below. The header's X button closes the panel again.
 */
using UnityEngine;

namespace Utils
{
	public class DebugMenu : MonoBehaviour
	{
		private const float REQUIRED_TOUCH_TIME = 3;
		private const int REQUIRED_TOUCHES = 3;
		private DebugMenuComponent[] components;
		private DebugMenuHeader headerDrawer;

		/// <summary>
		/// Null while no hold is being timed; otherwise the unscaled time when three touches were
		/// first seen.
		/// </summary>
		private float? touchStartTime;
		private bool isOpen;

		public bool IsOpen
		{
			get { return isOpen; }
			set { isOpen = value; }
		}

		protected void Awake()
		{
			components = GetComponentsInChildren<DebugMenuComponent>();
			headerDrawer = new DebugMenuHeader(this, components);

			foreach (var component in components) {
				component.OnCreate();
			}
		}

		protected void Update()
		{
			if (Input.touchCount == REQUIRED_TOUCHES) {
				if (touchStartTime == null) {
					touchStartTime = Time.unscaledTime;
				} else if(touchStartTime + REQUIRED_TOUCH_TIME <= Time.unscaledTime)  {
					touchStartTime = null;
					IsOpen = true;
				}
			} else {
				// Any other touch count restarts the hold from zero.
				touchStartTime = null;
			}

		}

		protected void OnGUI()
		{
			if (IsOpen) {
				// Leaves a 35-pixel margin on every side. The header row is 60 high, and the tab
				// area starts 70 below the panel top and is 80 shorter.
				Rect context = new Rect(35, 35, Screen.width - 70, Screen.height - 70);

				GUI.Box(context, string.Empty);

				Rect bounds = context;
				bounds.x += 10;
				bounds.width -= 20;
				bounds.height = 60;

				DebugMenuComponent target = headerDrawer.Draw(bounds);

				Rect targetContext = context;
				targetContext.y += 70;
				targetContext.x += 10;
				targetContext.width -= 20;
				targetContext.height -= 80;

				target.Draw(targetContext);
			}
		}

	}
}
