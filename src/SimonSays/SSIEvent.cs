using Utils;

namespace SimonSays {
	/// <summary>
	/// Marks the Simon Says events.
	/// </summary>
	public interface SSIEvent : IEvent {
	}
}
