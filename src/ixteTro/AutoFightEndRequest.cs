/*
 * Empty protobuf request to stop auto fighting; it has no fields of its own, only the store for
 * unknown ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "AutoFightEndRequest")]
    [Serializable]
    public class AutoFightEndRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
