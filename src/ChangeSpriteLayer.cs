/*
 * Raises the sorting order of every listed sprite and mesh renderer by 10 while enabled and lowers
 * it by 10 on disable, so each enable and disable pair leaves orders unchanged.
 */
using UnityEngine;

public class ChangeSpriteLayer : MonoBehaviour
{

	[SerializeField]
	SpriteRenderer[] spriteRenderer;
	[SerializeField]
	MeshRenderer[] skeletonRenderers;

	void OnEnable ()
	{
		for (int i = 0; i < spriteRenderer.Length; i++) 
		{
			spriteRenderer[i].sortingOrder +=10;
		}

		for (int i = 0; i < skeletonRenderers.Length; i++) 
		{
			skeletonRenderers[i].sortingOrder +=10;
		}
	}


	void OnDisable ()
	{
		for (int i = 0; i < spriteRenderer.Length; i++) 
		{
			spriteRenderer[i].sortingOrder -=10;
		}

		for (int i = 0; i < skeletonRenderers.Length; i++) 
		{
			skeletonRenderers[i].sortingOrder -=10;
		}
	}
}
