/*
 * Swaps a renderer's sprite to a fixed replacement and raises onSpriteChanged with itself on every
 * call; Reset fills the collider and renderer from the same GameObject.
 */
using UnityEngine;

public class ChangeSpriteOnTouchElement : MonoBehaviour
{
	public delegate  void OnSpriteChanged(ChangeSpriteOnTouchElement element);
	public event OnSpriteChanged onSpriteChanged;

	[SerializeField]
	Collider2D collisionArea;

	public Collider2D CollisionArea
	{
		get
		{
			return collisionArea;
		}
	}

	[SerializeField]
	SpriteRenderer spriteRenderer;
	[SerializeField]
	Sprite spriteToChangeTo;


	void Reset ()
	{
		collisionArea = GetComponent<Collider2D>();
		spriteRenderer = GetComponent<SpriteRenderer>();
	}


	public void ChangeSprite()
	{
		spriteRenderer.sprite = spriteToChangeTo;
		if(onSpriteChanged != null)
		{
			onSpriteChanged.Invoke(this);
		}
	}

}
