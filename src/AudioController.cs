using UnityEngine;

/// <summary>
/// Plays the clips named in ConstanceTag's Audio section: music looped on musicSource, effects on
/// efxSource, each only while its switch is on.
/// </summary>
public class AudioController : MonoBehaviour
{
	public static AudioController controller;

	public bool _isBgMusicOn = true;
	public bool _isEfxSoundOn = true;
	public AudioClip[] clips;
	public AudioSource musicSource, efxSource;

	// Kept across scenes, so that the switches hold in every scene.
	void Awake ()
	{
		controller = this;
		DontDestroyOnLoad (gameObject);
	}

	AudioClip GetClip (string name)
	{
		foreach (AudioClip clip in clips)
			if (clip.name == name)
				return clip;
		return null;
	}

	/// <summary>
	/// The clip is kept while music is off, so that SetMusicOn(true) resumes it.
	/// </summary>
	public static void PlayMusic (string name)
	{
		controller.musicSource.clip = controller.GetClip (name);
		controller.musicSource.loop = true;
		if (controller._isBgMusicOn)
			controller.musicSource.Play ();
	}

	public static void PlayEfxClip (string name)
	{
		if (controller._isEfxSoundOn)
			controller.efxSource.PlayOneShot (controller.GetClip (name));
	}

	public static void SetMusicOn (bool on)
	{
		controller._isBgMusicOn = on;
		if (on)
			controller.musicSource.Play ();
		else
			controller.musicSource.Stop ();
	}

	public static void SetEfxSoundOn (bool on)
	{
		controller._isEfxSoundOn = on;
	}
}
