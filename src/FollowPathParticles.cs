/// <summary>
/// A FollowPath for a particle emitter that reports when it is triggered and when it reaches the
/// last point of a non-looping path.
/// </summary>
public class FollowPathParticles : FollowPath {
	public delegate void OnFollowEvent();
	public event OnFollowEvent onParticleFollowTriggered = () => { };
	public event OnFollowEvent onParticlesArrived = () => { };

	public override void Trigger() {
		base.Trigger();
		onParticleFollowTriggered();
	}

	protected override void Update() {
		bool moving = triggered;
		base.Update();
		if (moving && !triggered) {
			onParticlesArrived();
		}
	}
}
