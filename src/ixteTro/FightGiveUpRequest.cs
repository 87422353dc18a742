/*
 * Empty protobuf-net request to abandon the current fight; the reply is FightGiveUpResponse.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightGiveUpRequest")]
    [Serializable]
    public class FightGiveUpRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
