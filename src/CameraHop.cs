/*
 * Moves a camera along one axis toward a target at a fixed speed, reporting each frame's step
 * through OnCameraHopping, then eases and stops. Arrival fires OnCameraHopArrived and disables the
 * component when the easing multiplier runs out, the camera is within 0.1 units, it passes the
 * target on its axis, or a touch begins. Re-enabling recomputes the direction and restores full
 * speed.
 */
using UnityEngine;

public class CameraHop : MonoBehaviour
{
	public delegate void onCameraHopping(Vector3 velocity);
	public event onCameraHopping OnCameraHopping;

	public delegate void onCameraHopArrived();
	public event onCameraHopArrived OnCameraHopArrived;
	[SerializeField]
	Camera cam;
	[SerializeField]
	Transform hopTowards;


	[SerializeField]
	float speed;
	[SerializeField]
	float secondsToDamp;
	[SerializeField]
	bool horizontal;

	int direction;

	Vector3 movement;
	float speedMultiplier = 1;

	void OnEnable ()
	{
		speedMultiplier = 1;
		movement = Vector3.zero;
		if(horizontal)
		{
			direction = 1;
			// Direction is chosen once here; if the camera later ends up past the target, the
			// overshoot check below ends the hop.
			if(cam.transform.position.x > hopTowards.position.x)
			{
				direction = -1;
			}
			movement.x = speed * direction;
		}else
		{
			direction = 1;
			if(cam.transform.position.y > hopTowards.position.y)
			{
				direction = -1;
			}
			movement.y = speed * direction;
		}

	}

	void Update ()
	{
		Vector3 velocity = movement*speedMultiplier * Time.deltaTime;
		cam.transform.position += velocity;

		if(OnCameraHopping!=null)
		{
			OnCameraHopping.Invoke(velocity);
		}


		float distance = Vector3.Distance(cam.transform.position,hopTowards.position);
		// Easing starts once the distance is under about secondsToDamp seconds of travel at
		// targetFrameRate; with speed 5, 60 fps and 0.5 s that is about 2.5 units.
		if( distance < speed * speedMultiplier * Time.deltaTime*(Application.targetFrameRate*secondsToDamp) )
		{
			// The multiplier loses 1 per second, so easing from full speed lasts about one second.
			speedMultiplier -= Time.deltaTime;
			if(speedMultiplier <=0)
			{
				if(OnCameraHopArrived!=null)
				{
					OnCameraHopArrived.Invoke();
				}
				enabled = false;
				return;
			}
		}


		// Each exit returns at once, so arrival listeners are called once.
		if(distance < 0.1f)
		{
				if(OnCameraHopArrived!=null)
				{
					OnCameraHopArrived.Invoke();
				}
				enabled = false;
				return;
		}
		// Distance is measured in 3D while movement is on one axis, so an offset on another axis
		// can keep the 0.1 check from firing; this axis test still stops the hop.
		if(horizontal )
		{
			if( (direction == 1 && cam.transform.position.x > hopTowards.position.x) || (direction == -1 && cam.transform.position.x < hopTowards.position.x) )
			{
				if(OnCameraHopArrived!=null)
				{
					OnCameraHopArrived.Invoke();
				}
				enabled = false;
				return;
			}
		}else if( (direction == 1 && cam.transform.position.y > hopTowards.position.y) || (direction == -1 && cam.transform.position.y < hopTowards.position.y) )
		{
			if(OnCameraHopArrived!=null)
			{
				OnCameraHopArrived.Invoke();
			}
			enabled = false;
			return;
		}




		if(Input.touches.Length>0)
		{

			if( Input.GetTouch(0).phase == TouchPhase.Began )
			{

				if(OnCameraHopArrived!=null)
				{
					OnCameraHopArrived.Invoke();
				}
				enabled = false;
			}
		}

	}
}
