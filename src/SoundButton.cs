/*
 * Toggles sound effects: it flips the shared SoundManager flag, saves it as 1 or 0 under
 * "sound_fx", updates the icon, then plays a click.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour 
{
	public tk2dSprite icon;
	
	public string enabledImage;
	public string disabledImage;
	
	// Use this for initialization
	void Start () {
		icon.SetSprite(SoundManager.soundEnabled ? enabledImage : disabledImage);
	}

	public void OnCheck()
	{
		SoundManager.soundEnabled = !SoundManager.soundEnabled;
		PlayerPrefs.SetInt("sound_fx", SoundManager.soundEnabled ? 1 : 0);
		icon.SetSprite(SoundManager.soundEnabled ? enabledImage : disabledImage);
		SoundManager.PlayClick();
	}
}
