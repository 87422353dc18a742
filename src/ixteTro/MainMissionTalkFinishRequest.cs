/*
 * Empty request marking a main mission talk as finished; it keeps unknown fields through its
 * extension member.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "MainMissionTalkFinishRequest")]
    [Serializable]
    public class MainMissionTalkFinishRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
