/*
 * Defines a protobuf-net message with no declared fields, so it encodes to zero bytes unless
 * extension data read from the wire is carried along.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "BuyStrengthRequest")]
    [Serializable]
    public class BuyStrengthRequest : IExtensible
    {
        private IExtension extensionObject;


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
