/*
 * At start, sets the music or effects mixer group to -80 when its saved preference is 1, meaning
 * off, leaving the other group unchanged.
 */
using UnityEngine.Audio;
using UnityEngine;

public class SoundStartSetup : MonoBehaviour {

	[SerializeField]
	private AudioMixer audioMixer;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("MusicVolume")==1){
			audioMixer.SetFloat("MusicGroup", -80f);
		}
		if (PlayerPrefs.GetInt ("SFXVolume")==1)
		{
			audioMixer.SetFloat("SFXGroup", -80f);
		}
	}
}
