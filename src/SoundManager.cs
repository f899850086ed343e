using UnityEngine;

/// <summary>
/// Plays the game's sound effects, by clip or by clip name, while sound is on (Context.soundSetting 0).
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
    public AudioClip[] clips = new AudioClip[0];

    public static SoundManager instance
    {
        get { return Instance; }
    }

    public void PlaySoundFx(string clipName)
    {
        PlaySoundFx(System.Array.Find(clips, c => c.name == clipName));
    }

    public void PlaySoundFx(AudioClip clip)
    {
        if (Context.soundSetting == 0 && clip != null)
            GetComponent<AudioSource>().PlayOneShot(clip);
    }

    public void PlaySoundUI(string clipName)
    {
        PlaySoundFx(clipName);
    }
}
