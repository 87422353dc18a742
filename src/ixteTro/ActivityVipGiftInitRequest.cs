/*
 * Empty protobuf request for the VIP gift bag's state; it has no fields of its own, only the store
 * for unknown ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ActivityVipGiftInitRequest")]
    [Serializable]
    public class ActivityVipGiftInitRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
