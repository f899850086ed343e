/*
 * Holds music and sound settings as static ints in which 0 means on. SoundFollow plays its
 * AudioSource to match: music objects follow musicSetting every frame in Update, while sound
 * objects play only through PlaySound when soundSetting is 0.
 */
using UnityEngine;

public class Context : MonoBehaviour {
	
	public static int musicSetting;
	public static int soundSetting;

}

public class SoundFollow : MonoBehaviour 
{
	public bool musicNotSound;
	bool musicPlaying, musicPaused;
	public bool playOnAwake;
	public bool randomMusic;
	public AudioClip[] clips;
    AudioSource mAudioSource;
    void Awake ()
    {
        mAudioSource = GetComponent<AudioSource> ();
    }

	public static bool isMusic;
	public static bool isSound;

	void Start ()
	{
		// isMusic and isSound are static, so every instance's Start rewrites them and all
		// instances share the result.
		if (Context.musicSetting == 0)
			isMusic = true;
		else
			isMusic = false;

		if (Context.soundSetting == 0)
			isSound = true;
		else
			isSound = false;

		if (randomMusic)
			GetComponent<AudioSource>().clip = clips[UnityEngine.Random.Range(0, clips.Length)];

		if (playOnAwake)
			PlaySound();
	}

	/// <summary>
	/// The musicPlaying and musicPaused flags make Play and Pause run only on a change, not every
	/// frame, so the track continues where it paused.
	/// </summary>
	void Update ()
	{
		if (!musicNotSound)
			return;
		if (Context.musicSetting == 0) {
			if (!musicPlaying) {
				mAudioSource.Play ();
			}
			musicPlaying = true;
			musicPaused = false;
		
		} else {
			if (!musicPaused) {
				mAudioSource.Pause ();
			}
			musicPaused = true;
			musicPlaying = false;
		}
	
	}

	/// <summary>
	/// Uses the same flag logic as Update, so calling it while music is already playing does not
	/// restart the track.
	/// </summary>
	void PlayMusic ()
	{
		if (!musicPlaying) {
			mAudioSource.Play ();
		}
		musicPlaying = true;
		musicPaused = false;
	}

	void PauseMusic ()
	{
		if (!musicPaused) {
			mAudioSource.Pause ();
		}
		musicPaused = true;
		musicPlaying = false;
	}


	public void PlaySound ()
	{
		if (Context.soundSetting == 0)
			mAudioSource.Play ();
	}

	public void StopSound ()
	{
		mAudioSource.Stop ();
	}


}
