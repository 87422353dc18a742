/*
 * Empty protobuf request for the online-time activity's state; it has no fields of its own, only
 * the store for unknown ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ActivityOnlineRequest")]
    [Serializable]
    public class ActivityOnlineRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
