/*
 * Adds layerChange to the sprite's sorting order on every enable, so repeated enables add up.
 */
using UnityEngine;

public class ChangeOrderOnEnable : MonoBehaviour {
	#region Properties
	[SerializeField]
	private SpriteRenderer spriteRenderer;
	[SerializeField]
	private int layerChange;
	#endregion

	#region Methods
	private void OnEnable() {
		spriteRenderer.sortingOrder += layerChange;
	}
	#endregion

}
