/*
 * Empty message with no declared fields; receiving it carries no data beyond unknown fields kept
 * by the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PauseEndResponse")]
    [Serializable]
    public class PauseEndResponse : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
