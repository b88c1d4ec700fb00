/*
 * On a Utils.Button click, waits delay seconds (0.01 by default), then activates or deactivates
 * the enableOnTap object according to enable.
 */
using UnityEngine;

namespace Utils {
	public class EnableOnButton : Button {

	#region Properties
		[SerializeField]
		private GameObject enableOnTap;
		[SerializeField]
		private bool enable;

		[SerializeField]
		private float delay = 0.01f;
	#endregion
		
	#region Methods
		protected override void OnClick()
		{
			Invoke("Clicked", delay);
		}

		private void Clicked()
		{
			enableOnTap.SetActive(enable);
		}
	#endregion

	}
}
