/*
 * Empty protobuf-net request; only unknown fields in the extension object can ride along.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FiefGetAllRequest")]
    [Serializable]
    public class FiefGetAllRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
