/*
 * Carries a role id and a position as a Tag. It has the layout of RoleMoveResponse with the
 * direction removed, so the position moves to field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleStopResponse")]
    [Serializable]
    public class RoleStopResponse : IExtensible
    {
        private long _roleId;

        /// <summary>
        /// Optional with a 0L default, so id 0 is omitted when written, and an absent id decodes as
        /// 0.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(1, IsRequired = false, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get{ return this._roleId; }
            set{ this._roleId = value; }
        }

        private Tag _position;

        [ProtoMember(2, IsRequired = true, Name = "position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
