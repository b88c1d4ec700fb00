/*
 * Hides its object on the first times enables, counted per object name in PlayerPrefs. With times
 * 2, the third enable leaves it active and disables this script.
 */
using UnityEngine;

public class EnableAfterTimesActive : MonoBehaviour {
	#region Properties
	[SerializeField]
	private int times;
	#endregion

	#region Methods
	private void OnEnable() {
		int enableCount = PlayerPrefs.GetInt(name + "-enable");

		if (enableCount != times) {
			PlayerPrefs.SetInt(name + "-enable", enableCount + 1);
			gameObject.SetActive(false);
		} else {
			enabled = false;
		}
	}
	#endregion
}
