/*
 * Empty protobuf request for the arena's top player; it has no fields of its own, only the store
 * for unknown ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ArenaFirstPlayerRequest")]
    [Serializable]
    public class ArenaFirstPlayerRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
