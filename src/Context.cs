using UnityEngine;

/// <summary>
/// A setting of 0 means on and any other value means off.
/// </summary>
public class Context : MonoBehaviour {
	
	public static int musicSetting;
	public static int soundSetting;

}

/// <summary>
/// Music sources follow Context.musicSetting in Update; sound sources check soundSetting only when
/// PlaySound is called.
/// </summary>
public class SoundFollow : MonoBehaviour 
{
	public bool musicNotSound;
	bool checkMusic, checkMusic2;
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
		if (Context.musicSetting == 0)
			isMusic = true;
		else
			isMusic = false;

		if (Context.soundSetting == 0)
			isSound = true;
		else
			isSound = false;

		// Throws when randomMusic is set but clips is empty.
		if (randomMusic)
			GetComponent<AudioSource>().clip = clips[UnityEngine.Random.Range(0, clips.Length)];

		if (playOnAwake)
			PlaySound();
	}

	/// <summary>
	/// The checkMusic flags make Play and Pause run only on a change, not every frame, so the track
	/// continues where it paused.
	/// </summary>
	void Update ()
	{
		if (!musicNotSound)
			return;
		if (Context.musicSetting == 0) {
			if (!checkMusic) {
				mAudioSource.Play ();
			}
			checkMusic = true;
			checkMusic2 = false;
		
		} else {
			if (!checkMusic2) {
				mAudioSource.Pause ();
			}
			checkMusic2 = true;
			checkMusic = false;
		}
	
	}

	void PlayMusic ()
	{
		if (!checkMusic) {
			mAudioSource.Play ();
		}
		checkMusic = true;
		checkMusic2 = false;
	}

	void PauseMusic ()
	{
		if (!checkMusic2) {
			mAudioSource.Pause ();
		}
		checkMusic2 = true;
		checkMusic = false;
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
