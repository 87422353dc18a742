/*
 * Carries only a role id, in optional field 1. With the 0L default, id 0 is not written, so an
 * empty message and one holding id 0 decode to the same object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleLeaveInfoResponse")]
    [Serializable]
    public class RoleLeaveInfoResponse : IExtensible
    {
        private long _roleId;

        [DefaultValue(0L)]
        [ProtoMember(1, IsRequired = false, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get{ return this._roleId; }
            set{ this._roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
