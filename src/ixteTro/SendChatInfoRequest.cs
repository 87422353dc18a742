/*
 * Sends one chat message: an optional receiver id, the channel, the text and a public chat type.
 * The channel and chat type are enums written as their numeric values. Like the text, they are
 * required, so each is written on every send.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// roleId names the receiver and is set only on the Personal channel.
    /// </summary>
    [ProtoContract(Name = "SendChatInfoRequest")]
    [Serializable]
    public class SendChatInfoRequest : IExtensible
    {
        private long _roleId;

        /// <summary>
        /// When left at 0, the receiver id is omitted from the wire, so a message built without
        /// setting it carries no field 1 at all.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(1, IsRequired = false, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get{ return this._roleId; }
            set{ this._roleId = value; }
        }

        private ChatChannelType _channelType;

        [ProtoMember(2, IsRequired = true, Name = "channelType", DataFormat = DataFormat.TwosComplement)]
        public ChatChannelType channelType
        {
            get{ return this._channelType; }
            set{ this._channelType = value; }
        }

        private string _chatContent;

        /// <summary>
        /// The text is written as length-prefixed UTF-8, and this type sets no limit on its length.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "chatContent", DataFormat = DataFormat.Default)]
        public string chatContent
        {
            get{ return this._chatContent; }
            set{ this._chatContent = value; }
        }

        private PublicChatType _chatType;

        [ProtoMember(4, IsRequired = true, Name = "chatType", DataFormat = DataFormat.TwosComplement)]
        public PublicChatType chatType
        {
            get{ return this._chatType; }
            set{ this._chatType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
