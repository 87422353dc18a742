/*
 * Answers a screen-chat request with a required status and at most one RoleCardInfo.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ScreenChatResponse")]
    [Serializable]
    public class ScreenChatResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private RoleCardInfo _screenChats;

        /// <summary>
        /// An optional nested message with no default. A null card is not written, and when field 2
        /// is absent on read the property stays null, so check for null before reading the card's
        /// fields.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "screenChats", DataFormat = DataFormat.Default)]
        public RoleCardInfo screenChats
        {
            get{ return this._screenChats; }
            set{ this._screenChats = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
