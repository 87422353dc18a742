/*
 * Preloaded resource kinds: game objects are one, audio clips two.
 */
using UnityEngine;

public enum PreResourceType
{
    PreGameObject = 1,
    PreAudioClip = 2,
}
