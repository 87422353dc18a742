/*
 * A request with no fields. It encodes to an empty body, and unknown fields from a peer stay in
 * the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ShowPubRequest")]
    [Serializable]
    public class ShowPubRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
