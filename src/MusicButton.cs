/*
 * Toggles music from a button: it flips the shared MusicManager flag, saves it as 1 or 0 under
 * "music", starts or stops playback, and swaps the icon to match.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour 
{
	public tk2dSprite icon;
	
	public string enabledImage;
	public string disabledImage;
	
	// Use this for initialization
	void Start () {
		icon.SetSprite(MusicManager.musicEnabled ? enabledImage : disabledImage);
	}

	public void OnCheck()
	{
		// The click plays before the flag flips.
		SoundManager.PlayClick();
		MusicManager.musicEnabled = !MusicManager.musicEnabled;
		PlayerPrefs.SetInt("music", MusicManager.musicEnabled ? 1 : 0);
		if (MusicManager.musicEnabled)
		{
			MusicManager.PlayMusic();
		}
		else
		{
			MusicManager.StopMusic(false);
		}
		icon.SetSprite(MusicManager.musicEnabled ? enabledImage : disabledImage);
	}
}
