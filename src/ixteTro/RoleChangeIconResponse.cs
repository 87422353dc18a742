/*
 * Answers an icon change with a status and the icon id. The icon id is optional with default 0, so
 * 0 is not sent, and an absent field reads back as 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleChangeIconResponse")]
    [Serializable]
    public class RoleChangeIconResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        /// <summary>
        /// The status is a nested message, serialised as a length-delimited block under field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private int _iconId;

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "iconId", DataFormat = DataFormat.TwosComplement)]
        public int iconId
        {
            get{ return this._iconId; }
            set{ this._iconId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
