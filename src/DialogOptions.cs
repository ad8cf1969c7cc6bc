/*
 * Options dialog that shows each toggle's state with a "v" or "x" sprite. The sound and music
 * toggles flip the manager flags and persist them, while relax mode lives only in PlayerPrefs
 * under "is_relax".
 */
using UnityEngine;

public class DialogOptions : MonoBehaviour {
	public tk2dSprite iconSoundFx;
	public tk2dSprite iconMusic;
	public tk2dSprite iconRelaxMode;
	public ControllerCommonDialog dialogReset;
	
	void Start() {
		iconSoundFx.SetSprite(SoundManager.soundEnabled ? "v" : "x");
		iconMusic.SetSprite(MusicManager.musicEnabled ? "v" : "x");
		bool isRelax = PlayerPrefs.GetInt("is_relax", 0) == 1;
		iconRelaxMode.SetSprite(isRelax ? "v" : "x");
	}
	
	public void OnSoundClick() {
		SoundManager.soundEnabled = !SoundManager.soundEnabled;
		PlayerPrefs.SetInt("sound_fx", SoundManager.soundEnabled ? 1 : 0);
		iconSoundFx.SetSprite(SoundManager.soundEnabled ? "v" : "x");
		// Here the click plays after the toggle, unlike in the other handlers.
		SoundManager.PlayClick();
	}
	
	public void OnMusicClick() {
		SoundManager.PlayClick();
		MusicManager.musicEnabled = !MusicManager.musicEnabled;
		PlayerPrefs.SetInt("music", MusicManager.musicEnabled ? 1 : 0);
		if (MusicManager.musicEnabled) {
			MusicManager.PlayMusic();
		} else {
			MusicManager.StopMusic(false);
		}
		iconMusic.SetSprite(MusicManager.musicEnabled ? "v" : "x");
	}
	
	public void OnResetClick() {
		SoundManager.PlayClick();
		dialogReset.Show();
	}
	
	public void OnRelaxClick() {
		SoundManager.PlayClick();
		// The relax state is read from PlayerPrefs on each click, defaulting to off, instead of
		// being kept in a field.
		bool isRelax = PlayerPrefs.GetInt("is_relax", 0) == 1;
		isRelax = !isRelax;
		iconRelaxMode.SetSprite(isRelax ? "v" : "x");
		PlayerPrefs.SetInt("is_relax", isRelax ? 1 : 0);
	}
}
