/*
 * Describes one role as a card: icon, id, level, model quality, name, title, VIP level and sociaty
 * id, for other messages to embed. In this document, ScreenChatResponse, ShowScreenChatsResponse
 * and RoleIntoInfoResponse carry it. All eight fields are required, so each is written on every
 * serialisation even when it holds 0. The field numbers 1 to 8, not the property names, identify
 * the values on the wire, so renumbering any of them breaks compatibility with the other side.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleCardInfo")]
    [Serializable]
    public class RoleCardInfo : IExtensible
    {
        private int _roleIcon;

        [ProtoMember(1, IsRequired = true, Name = "roleIcon", DataFormat = DataFormat.TwosComplement)]
        public int roleIcon
        {
            get{ return this._roleIcon; }
            set{ this._roleIcon = value; }
        }

        private long _roleId;

        [ProtoMember(2, IsRequired = true, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get{ return this._roleId; }
            set{ this._roleId = value; }
        }

        private int _roleLevel;

        [ProtoMember(3, IsRequired = true, Name = "roleLevel", DataFormat = DataFormat.TwosComplement)]
        public int roleLevel
        {
            get{ return this._roleLevel; }
            set{ this._roleLevel = value; }
        }

        private OfficerQualityLevel _roleModelQuality;

        /// <summary>
        /// The enum goes on the wire as its numeric value, so renumbering OfficerQualityLevel
        /// members changes what is sent and what an existing peer reads.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "roleModelQuality", DataFormat = DataFormat.TwosComplement)]
        public OfficerQualityLevel roleModelQuality
        {
            get{ return this._roleModelQuality; }
            set{ this._roleModelQuality = value; }
        }

        private string _roleName;

        /// <summary>
        /// The name is written as a length-prefixed UTF-8 string. Its byte length can exceed its
        /// character count for non-ASCII names.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
            get{ return this._roleName; }
            set{ this._roleName = value; }
        }

        private int _titleId;

        [ProtoMember(6, IsRequired = true, Name = "titleId", DataFormat = DataFormat.TwosComplement)]
        public int titleId
        {
            get{ return this._titleId; }
            set{ this._titleId = value; }
        }

        private int _vipLevel;

        [ProtoMember(7, IsRequired = true, Name = "vipLevel", DataFormat = DataFormat.TwosComplement)]
        public int vipLevel
        {
            get{ return this._vipLevel; }
            set{ this._vipLevel = value; }
        }

        private int _sociatyId;

        /// <summary>
        /// sociatyId is a 32-bit int, while roleId is a 64-bit long. The two ids are encoded with
        /// different widths and cannot be copied into each other without a cast.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = "sociatyId", DataFormat = DataFormat.TwosComplement)]
        public int sociatyId
        {
            get{ return this._sociatyId; }
            set{ this._sociatyId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
