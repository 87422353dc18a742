using UnityEngine;

/// <summary>
/// The town's music on the main camera's AudioSource: paused while a mine map is open.
/// </summary>
public class RPGMusicManage : MonoBehaviour
{
    public void On()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null)
        {
            SoundManage.PlayAudioSource(source);
        }
    }

    public void Off()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null)
        {
            SoundManage.PauseAudioSource(source);
        }
    }
}
