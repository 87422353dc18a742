/*
 * Returns a status, a repeated list of ChatInfo entries and a channel type, each under its own
 * field number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "SendChatInfoResponse")]
    [Serializable]
    public class SendChatInfoResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// The list is read-only and created at construction, so it is never null. Deserialisation
        /// appends to it, and an empty list writes no field 2.
        /// </summary>
        private readonly List<ChatInfo> _chatInfo = new List<ChatInfo>();
        [ProtoMember(2, Name = "chatInfo", DataFormat = DataFormat.Default)]
        public List<ChatInfo> chatInfo
        {
            get{ return this._chatInfo; }
        }

        private ChatChannelType _channelType;

        /// <summary>
        /// A required enum, written as its numeric value even when that value is 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "channelType", DataFormat = DataFormat.TwosComplement)]
        public ChatChannelType channelType
        {
            get{ return this._channelType; }
            set{ this._channelType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
