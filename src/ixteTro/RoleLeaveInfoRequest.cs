/*
 * A fieldless request whose body is empty on the wire. Unknown fields a peer sends are kept in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleLeaveInfoRequest")]
    [Serializable]
    public class RoleLeaveInfoRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
