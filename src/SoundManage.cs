using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the background music and the sound effects on audio sources of its own object, kept
/// across scenes.
/// </summary>
public static class SoundManage
{
    private static GameObject _root;
    private static AudioSource _music;
    private static List<AudioSource> _sounds = new List<AudioSource>();
    private const int MaxSounds = 8;        // effect sources at most; past that the oldest is cut
    private static int _nextSteal;

    private static GameObject Root()
    {
        if (_root == null)
        {
            _root = new GameObject("SoundManage");
            Object.DontDestroyOnLoad(_root);
            _music = _root.AddComponent<AudioSource>();
            _music.playOnAwake = false;
            _sounds.Clear();
        }
        return _root;
    }

    /// <summary>
    /// Music on the shared music source; a new piece replaces the one playing.
    /// </summary>
    public static void PlayMusic(AudioClip clip, float volume, float pitch, bool loop)
    {
        Root();
        PlayMusic(_music, clip, volume, pitch, loop);
    }

    public static void PlayMusic(AudioSource source, AudioClip clip, float volume, float pitch, bool loop)
    {
        if (source == null || clip == null)
        {
            return;
        }
        source.Stop();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.loop = loop;
        source.Play();
    }

    /// <summary>
    /// A one-off sound on a free effect source; a new one when all are busy, up to MaxSounds, then
    /// the sources are taken over in turn.
    /// </summary>
    public static void PlaySound(AudioClip clip, float volume = 1f)
    {
        if (clip == null)
        {
            return;
        }
        GameObject root = Root();
        AudioSource source = null;
        foreach (AudioSource s in _sounds)
        {
            if (!s.isPlaying)
            {
                source = s;
                break;
            }
        }
        if (source == null && _sounds.Count >= MaxSounds)
        {
            source = _sounds[_nextSteal];
            _nextSteal = (_nextSteal + 1) % MaxSounds;
            source.Stop();
        }
        if (source == null)
        {
            source = root.AddComponent<AudioSource>();
            source.playOnAwake = false;
            _sounds.Add(source);
        }
        source.clip = clip;
        source.volume = volume;
        source.pitch = 1f;
        source.loop = false;
        source.Play();
    }

    /// <summary>
    /// Stops the effects; the music goes on.
    /// </summary>
    public static void StopAllSound()
    {
        foreach (AudioSource s in _sounds)
        {
            s.Stop();
        }
    }

    public static void PauseAudioSource(AudioSource source)
    {
        if (source != null && source.isPlaying)
        {
            source.Pause();
        }
    }

    public static void PlayAudioSource(AudioSource source)
    {
        if (source != null && !source.isPlaying)
        {
            source.Play();
        }
    }
}
