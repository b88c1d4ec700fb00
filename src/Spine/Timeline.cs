namespace Spine {
	/// <summary>
	/// At alpha 0 Apply leaves values as they are. lastTime and time together bound the keys that
	/// an event-style timeline fires.
	/// </summary>
	public interface Timeline {
		/// <summary>Applies this timeline to the skeleton.</summary>
		/// <param name="skeleton">The skeleton the timeline is being applied to. This provides access to the bones, slots, and other skeleton components the timeline may change.</param>
		/// <param name="lastTime">The time this timeline was last applied. Timelines such as <see cref="EventTimeline"/> trigger only at specific times.</param>
		/// <param name="time">The time within the animation. Most timelines find the key before and the key after this time so they can interpolate between the keys.</param>
		/// <param name="events">If any events are fired, they are added to this list. Can be null to ignore firing events or if the timeline does not fire events.</param>
		/// <param name="alpha">0 applies the current value, 1 applies the timeline value.
		/// Between 0 and 1 applies a value between the current value and the timeline value.</param>
		void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}
