/*
 * Empty protobuf request for the gift-bag activity's state; it has no fields of its own, only the
 * store for unknown ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ActivityGiftInitRequest")]
    [Serializable]
    public class ActivityGiftInitRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
