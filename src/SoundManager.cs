/*
 * Plays short sound effects through the AudioSource of the SoundManager that woke last; each
 * static call reads that instance and the sound_fx preference, which Awake loads and which
 * defaults to on.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects through the AudioSource on its object, while sound is on.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static bool soundEnabled = true;

	public AudioClip click;
	public AudioClip win;
	public AudioClip step;
	public AudioClip error;

	private static SoundManager instance;

	void Awake()
	{
		// A later SoundManager replaces an earlier one here without any check.
		instance = this;
		soundEnabled = PlayerPrefs.GetInt("sound_fx", 1) == 1;
	}

	public static void PlayClick()
	{
		Play(instance == null ? null : instance.click);
	}

	public static void PlayWin()
	{
		Play(instance == null ? null : instance.win);
	}

	public static void PlayStep()
	{
		Play(instance == null ? null : instance.step);
	}

	public static void PlayError()
	{
		Play(instance == null ? null : instance.error);
	}

	private static void Play(AudioClip clip)
	{
		// A clip can only be non-null when an instance exists, so instance is never null on the
		// next line.
		if (soundEnabled && clip != null)
		{
			instance.GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
}
