/*
 * One movement update for another player's role: its card, a direction and a position as Tag
 * messages, the kind of move and a title id. All five fields are required, so each update always
 * carries the full set rather than only what changed.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "OtherRoleMoveInfo")]
    [Serializable]
    public class OtherRoleMoveInfo : IExtensible
    {
        private RoleCardInfo _role;

        [ProtoMember(1, IsRequired = true, Name = "role", DataFormat = DataFormat.Default)]
        public RoleCardInfo role
        {
            get{ return this._role; }
            set{ this._role = value; }
        }

        /// <summary>
        /// direction and position share the Tag type and are told apart only by their tags, 2 and
        /// 3; swapping the tag numbers would swap them on the wire.
        /// </summary>
        private Tag _direction;

        [ProtoMember(2, IsRequired = true, Name = "direction", DataFormat = DataFormat.Default)]
        public Tag direction
        {
            get{ return this._direction; }
            set{ this._direction = value; }
        }

        private Tag _position;

        [ProtoMember(3, IsRequired = true, Name = "position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        /// <summary>
        /// Enum sent as its number in varint form.
        /// </summary>
        private RoleMoveType _roleMoveType;

        [ProtoMember(4, IsRequired = true, Name = "roleMoveType", DataFormat = DataFormat.TwosComplement)]
        public RoleMoveType roleMoveType
        {
            get{ return this._roleMoveType; }
            set{ this._roleMoveType = value; }
        }

        private int _roleTitleId;

        [ProtoMember(5, IsRequired = true, Name = "roleTitleId", DataFormat = DataFormat.TwosComplement)]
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
