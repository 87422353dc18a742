/*
 * Empty protobuf-net message that asks for the mail list; only unknown fields held in the
 * extension object can travel with it.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "EmailListRequest")]
    [Serializable]
    public class EmailListRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
