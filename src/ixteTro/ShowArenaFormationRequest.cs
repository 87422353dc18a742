/*
 * A fieldless request that serialises to an empty body. Only its message type distinguishes it
 * from ShowFormationRequest.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ShowArenaFormationRequest")]
    [Serializable]
    public class ShowArenaFormationRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
