/*
 * Each frame, calls ChangeSprite on every element whose collision area intersects a listed
 * collider's bounds, once per intersecting collider.
 */
using UnityEngine;

public class ChangeSpriteOnTouch : MonoBehaviour
{

	[SerializeField]
	ChangeSpriteOnTouchElement[] elements;
	[SerializeField]
	Collider2D[] collidersToListenTo;



	void Update ()
	{
		for (int i = 0; i < elements.Length; i++) 
		{

			for (int j = collidersToListenTo.Length-1; j > -1; j--) 
			{
				if(collidersToListenTo[j].bounds.Intersects(elements[i].CollisionArea.bounds))
				{
					elements[i].ChangeSprite();
				}
			}
		}
	}
}
