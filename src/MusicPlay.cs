/*
 * Holds a clip and its playback settings and hands them to SoundManage, either on Awake or
 * whenever Play is called.
 */
using UnityEngine;

public class MusicPlay : MonoBehaviour {
	
	public AudioClip audioClip;
	public bool playOnAwake = true;
	public bool loop = true;
	[Range(0f, 1f)] public float volume = 1f;
	[Range(0f, 2f)] public float pitch = 1f;
	
	void Awake()
	{
		if(playOnAwake)
		{
			Play();
		}
	}
	
	public void Play()
	{
		AudioSource source = gameObject.GetComponent<AudioSource>();
		// Uses this object's own AudioSource when it has one, otherwise the overload without a
		// source.
		if(source != null)
		{
			SoundManage.PlayMusic(source, audioClip, volume, pitch, loop);
		}
		else
		{
			SoundManage.PlayMusic(audioClip, volume, pitch, loop);
		}
	}
}
