/*
 * Sets orthographic size from aspect: 0.55 gives 6, and 0.75 gives 4.48.
 */
using UnityEngine;
using Utils;
using StateEvents;

public class CameraScaler : MonoBehaviour
{

	[SerializeField]
	Camera cam;

	void Start ()
	{
		float aspect = cam.aspect;
		aspect -= 0.55f;


		cam.orthographicSize = 6 - (aspect * 7.6f);
	}
}
