// Stand-in for UnityEngine.SerializeField: marks a private field as saved with the object (copied by Instantiate, wired in prefabs).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
