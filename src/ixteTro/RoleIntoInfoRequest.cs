/*
 * A request with no fields. It serialises to an empty body, and any fields a peer adds land in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleIntoInfoRequest")]
    [Serializable]
    public class RoleIntoInfoRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
