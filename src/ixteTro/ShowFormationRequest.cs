/*
 * A fieldless request that encodes to an empty body. Only its message type tells it apart from
 * ShowArenaFormationRequest.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ShowFormationRequest")]
    [Serializable]
    public class ShowFormationRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
