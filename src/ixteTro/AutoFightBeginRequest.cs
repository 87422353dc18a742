/*
 * Empty protobuf request to start auto fighting; it has no fields of its own, only the store for
 * unknown ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "AutoFightBeginRequest")]
    [Serializable]
    public class AutoFightBeginRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
