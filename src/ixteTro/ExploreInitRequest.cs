/*
 * Empty protobuf-net request; it carries no fields of its own, only unknown ones held in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ExploreInitRequest")]
    [Serializable]
    public class ExploreInitRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
