using Utils;

/// <summary>
/// Asks the screen to shake with this intensity for this many seconds, ramping up if lerpShake.
/// </summary>
public class ShakeScreenEvent : IEvent {
	public float intensity;
	public float time;
	public bool lerpShake;

	public ShakeScreenEvent(float intensity, float time, bool lerpShake) {
		this.intensity = intensity;
		this.time = time;
		this.lerpShake = lerpShake;
	}
}
