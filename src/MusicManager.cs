using UnityEngine;

/// <summary>
/// Keeps one music player for the whole run: the main theme, or a mini-game's theme in its place.
/// A second MusicManager in a later scene removes itself.
/// </summary>
public class MusicManager : MonoBehaviour
{
	public static bool musicEnabled = true;

	public AudioClip music;
	public AudioClip musicMini;

	private static MusicManager instance;

	void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		musicEnabled = PlayerPrefs.GetInt("music", 1) == 1;
		PlayMusic();
	}

	/// <summary>
	/// The main theme, looping, when music is on.
	/// </summary>
	public static void PlayMusic()
	{
		if (instance != null) instance.Play(instance.music);
	}

	/// <summary>
	/// No caller fades the music out: it stops at once.
	/// </summary>
	public static void StopMusic(bool fade)
	{
		if (instance != null) instance.GetComponent<AudioSource>().Stop();
	}

	public static void PlayMusicMini()
	{
		if (instance != null) instance.Play(instance.musicMini);
	}

	public static void StopMusicMini()
	{
		PlayMusic();
	}

	private void Play(AudioClip clip)
	{
		AudioSource source = GetComponent<AudioSource>();
		source.Stop();
		if (!musicEnabled) return;
		source.clip = clip;
		source.loop = true;
		source.Play();
	}
}
