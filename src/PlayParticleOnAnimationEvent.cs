/*
 * Plays particle systems in response to named AnimationEvent messages from the global hub. The
 * first Data entry whose name equals the event's Name is stored, and its system is played after
 * that entry's delay. PlayParticleSystem reads the stored entry when it fires, not when it was
 * scheduled.
 */
using UnityEngine;
using Utils;

public class PlayParticleOnAnimationEvent : MonoBehaviour {

	#region Properties
	[SerializeField]
	private Data[] data;

	private Data currentData;

	#endregion
	
	#region Methods
	protected void OnEnable()
	{
		GlobalEvents.AddListener<AnimationEvent>(OnAnimationEvent);
	}

	protected void OnDisable()
	{
		GlobalEvents.RemoveListener<AnimationEvent>(OnAnimationEvent);
	}

	private void OnAnimationEvent(AnimationEvent evt)
	{
		foreach (Data d in data)
		{
			if (d.name.Equals(evt.Name))
			{
				currentData = d;
				Invoke("PlayParticleSystem", d.delay);
				break;
			}
		}
	}

	private void PlayParticleSystem()
	{
		currentData.system.Play(currentData.hasChildren);
	}
	#endregion

	#region Structs
	[System.Serializable]
	private struct Data
	{
		public string name;
		public ParticleSystem system;
		public bool hasChildren;
		public float delay;
	}

	#endregion
}
