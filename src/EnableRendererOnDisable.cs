/*
 * Sets the sprite renderer's enabled flag to enable (true by default) delay seconds after this
 * component is disabled, through Invoke by method name.
 */
using UnityEngine;

public class EnableRendererOnDisable : MonoBehaviour {
	#region Properties
	[SerializeField]
	private SpriteRenderer spriteRenderer;
	[SerializeField]
	private float delay;
	[SerializeField]
	private bool enable = true;
	#endregion
	
	#region Methods
	private void OnDisable() {
		Invoke("Enable", delay);
	}

	private void Enable() {
		spriteRenderer.enabled = enable;
	}
	#endregion

}
