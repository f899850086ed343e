/*
 * Plays sound effects, UI sounds and music from the clips array, finding clips by name. Effects
 * use PlayOneShot on the required AudioSource, so they overlap. Looping UI sounds and menu music
 * set that same source's clip, so each replaces the other. PlayMusic keeps a second AudioSource
 * for itself.
 */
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
        // A name that no clip has gives null, and the overload below then plays nothing.
        PlaySoundFx(System.Array.Find(clips, c => c.name == clipName));
    }

    public void PlaySoundFx(AudioClip clip)
    {
        if (Context.soundSetting == 0 && clip != null)
            GetComponent<AudioSource>().PlayOneShot(clip);
    }

    public AudioClip menuMusic;

    /// <summary>
    /// A UI sound by clip name; a looping one keeps playing on the source.
    /// </summary>
    public void PlaySoundUI(string clipName, bool loop = false)
    {
        if (!loop)
        {
            PlaySoundFx(clipName);
            return;
        }
        AudioSource source = GetComponent<AudioSource>();
        source.clip = System.Array.Find(clips, c => c.name == clipName);
        source.loop = true;
        if (Context.soundSetting == 0 && source.clip != null)
            source.Play();
    }

    public void PlayMenuMusicBg()
    {
        AudioSource source = GetComponent<AudioSource>();
        // Calling again while the menu music plays does not restart it from the beginning.
        if (source.clip == menuMusic && source.isPlaying)
            return;
        source.clip = menuMusic;
        source.loop = true;
        if (Context.musicSetting == 0 && menuMusic != null)
            source.Play();
    }

    AudioSource music;

    public void PlayMusic(string clipName, bool loop = false)
    {
        // Added on the first call and reused, so this music does not stop what the main source
        // plays.
        if (music == null)
            music = gameObject.AddComponent<AudioSource>();
        music.clip = System.Array.Find(clips, c => c.name == clipName);
        music.loop = loop;
        if (Context.musicSetting == 0 && music.clip != null)
            music.Play();
    }
}
