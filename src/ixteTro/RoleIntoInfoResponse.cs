/*
 * Returns a role's card, its position and its title id. The card and position are required nested
 * messages, while the title id is optional.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleIntoInfoResponse")]
    [Serializable]
    public class RoleIntoInfoResponse : IExtensible
    {
        private RoleCardInfo _role;

        [ProtoMember(1, IsRequired = true, Name = "role", DataFormat = DataFormat.Default)]
        public RoleCardInfo role
        {
            get{ return this._role; }
            set{ this._role = value; }
        }

        private Tag _position;

        /// <summary>
        /// The position is a Tag message, the same type the move messages use for both direction
        /// and position.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        private int _roleTitleId;

        /// <summary>
        /// A title id of 0 is left off the wire, and an absent field reads back as 0. This is
        /// separate from the required titleId inside the embedded RoleCardInfo.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "roleTitleId", DataFormat = DataFormat.TwosComplement)]
        public int roleTitleId
        {
            get{ return this._roleTitleId; }
            set{ this._roleTitleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
