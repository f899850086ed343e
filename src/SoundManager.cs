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

    /// <summary>
    /// A button's sound, as a sound effect; a looped one keeps playing until another replaces it.
    /// </summary>
    public void PlaySoundUI(string clipName, bool loop = false)
    {
        if (loop)
            PlayLoop(clipName, Context.soundSetting);
        else
            PlaySoundFx(clipName);
    }

    public void PlayMusic(string clipName)
    {
        PlayLoop(clipName, Context.musicSetting);
    }

    void PlayLoop(string clipName, int setting)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = System.Array.Find(clips, c => c.name == clipName);
        source.loop = true;
        if (setting == 0 && source.clip != null)
            source.Play();
    }
}
