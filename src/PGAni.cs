using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The animation events of one model, kept on its prefab: for each clip (idle, run, attack1,
/// skill…) the effects, bullets, shakes and damage moments it fires, each at its time and with
/// its event index.
/// </summary>
public class PGAni : MonoBehaviour
{
    public class PGAniEvent
    {
        public int _index;
        public WiEffectType _type;
        public float _time;
        public string _effectPath;
        // The role node the effect or bullet starts from (a RoleNodeType value).
        public int _enumType;
    }

    public class PGAniClip
    {
        public string _name;
        public List<PGAniEvent> _list = new List<PGAniEvent>();
    }

    public List<PGAniClip> _clipList = new List<PGAniClip>();

    /// <summary>
    /// Null when the model has no events for that clip.
    /// </summary>
    public PGAniClip GetClip(string clipName)
    {
        foreach (PGAniClip clip in _clipList)
        {
            if (clip._name == clipName)
            {
                return clip;
            }
        }
        return null;
    }
}
