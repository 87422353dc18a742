/*
 * One chat line as a protobuf message: who sent it, its chat type, the text, an optional receiver
 * and when it was sent. Sender and receiver are role cards that stay null when their fields are
 * absent; the other three fields are required and always written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ChatInfo")]
    [Serializable]
    public class ChatInfo : IExtensible
    {
        /// <summary>
        /// Optional and null by default, so a line may arrive with no sender card.
        /// </summary>
        private RoleCardInfo _sender = null;

        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = "sender", DataFormat = DataFormat.Default)]
        public RoleCardInfo sender
        {
            get{ return this._sender; }
            set{ this._sender = value; }
        }

        private PublicChatType _chatType;

        /// <summary>
        /// Typed PublicChatType, not ChatChannelType; the enum value travels as a plain varint.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "chatType", DataFormat = DataFormat.TwosComplement)]
        public PublicChatType chatType
        {
            get{ return this._chatType; }
            set{ this._chatType = value; }
        }

        private string _chatContent;

        /// <summary>
        /// Required, so protobuf-net writes it on every encode.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "chatContent", DataFormat = DataFormat.Default)]
        public string chatContent
        {
            get{ return this._chatContent; }
            set{ this._chatContent = value; }
        }

        /// <summary>
        /// Set only in the private channel.
        /// </summary>
        private RoleCardInfo _receiver = null;

        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = "receiver", DataFormat = DataFormat.Default)]
        public RoleCardInfo receiver
        {
            get{ return this._receiver; }
            set{ this._receiver = value; }
        }

        /// <summary>
        /// Milliseconds since 1970.
        /// </summary>
        private long _sendTime;

        [ProtoMember(5, IsRequired = true, Name = "sendTime", DataFormat = DataFormat.TwosComplement)]
        public long sendTime
        {
            get{ return this._sendTime; }
            set{ this._sendTime = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
