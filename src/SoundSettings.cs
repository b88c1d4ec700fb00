/*
 * Toggle for either music or sound effects, chosen by the music flag. The preference stores 1 for
 * off and 0 for on, so a never-saved key reads as on. Start only shows the saved state;
 * ChangeSetting flips isOn, updates the look, saves the preference and sets the mixer group to -80
 * when off or 0 when on.
 */
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine;

public class SoundSettings : MonoBehaviour {

	[SerializeField]
	private Image image;
	[SerializeField]
	private bool hasOffSprite;
	[SerializeField]
	private Sprite settingOff;
	[SerializeField]
	private Sprite settingOn;
	[SerializeField]
	private GameObject cross;
	[SerializeField]
	private Color colorIfOff;
	[SerializeField]
	private bool music;

	[SerializeField]
	private AudioMixer audioMixer;

	/// <summary>
	/// Starts true and Start sets it false only for a saved 1, so it matches the preference before
	/// any click.
	/// </summary>
	private bool isOn = true;
	
	// Use this for initialization
	void Start () {
		if (music) {
			if (PlayerPrefs.GetInt ("MusicVolume") == 1) {
				// The off look is either a separate sprite or, without one, the optional cross
				// plus a tint; the mixer is not touched here.
				if(hasOffSprite)
				image.sprite = settingOff;	
				else{
					if(cross != null){
					cross.SetActive (true);
					}
					image.color	= colorIfOff;
				}

				isOn = false;
			}
		} else {
			if (PlayerPrefs.GetInt ("SFXVolume") == 1) {
				if(hasOffSprite)
				image.sprite = settingOff;
				else{
					if(cross != null){
						cross.SetActive (true);
						}
					image.color = colorIfOff;
				}
				isOn = false;
			}
		}
	}

	public void ChangeSetting(){
		
		if (isOn) {
			isOn = false;
			if(hasOffSprite)
			image.sprite =  settingOff;
			else{
				if(cross != null){
					cross.SetActive (true);
				}
				image.color = colorIfOff;
			}
			if (music) {
				PlayerPrefs.SetInt ("MusicVolume", 1);
				audioMixer.SetFloat("MusicGroup", -80f);
			} else {
				PlayerPrefs.SetInt ("SFXVolume", 1);
				audioMixer.SetFloat("SFXGroup", -80f);
			}

		} else {
			isOn = true;

			// Hiding the cross and resetting the tint to white undo either off look.
			if(cross != null){
				cross.SetActive (false);
			}
			if(hasOffSprite)
			image.sprite = settingOn;
			image.color = Color.white;
			if (music) {
				PlayerPrefs.SetInt ("MusicVolume", 0);
				audioMixer.SetFloat("MusicGroup", 0f);
			} else {
				PlayerPrefs.SetInt ("SFXVolume", 0);
				audioMixer.SetFloat("SFXGroup", 0f);
			}
		}
	}
}
