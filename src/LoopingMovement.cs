/*
 * Moves the object along local x at speed units per second and snaps it back to minX once x
 * reaches maxX.
 */
using UnityEngine;

public class LoopingMovement : MonoBehaviour
{	
	[SerializeField]
	float maxX;
	[SerializeField]
	float minX;
	[SerializeField]
	float speed;

	void Update ()
	{
		if( transform.localPosition.x >= maxX)
		{ 
			Vector3 pos = transform.localPosition;
			pos.x = minX;
			transform.localPosition = pos;
		}else
		{
			transform.localPosition += new Vector3(1,0,0) * speed * Time.deltaTime;
		}
	}
}
