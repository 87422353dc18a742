/*
 * Returns a status and a list of role cards. This is the repeated counterpart of the single
 * optional card in ScreenChatResponse.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ShowScreenChatsResponse")]
    [Serializable]
    public class ShowScreenChatsResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// The list is read-only and created at construction, so it is never null. Each decoded
        /// RoleCardInfo is appended to it. An empty list writes no field 2, so an empty result and
        /// an absent field look the same.
        /// </summary>
        private readonly List<RoleCardInfo> _screenChatsList = new List<RoleCardInfo>();
        [ProtoMember(2, Name = "screenChatsList", DataFormat = DataFormat.Default)]
        public List<RoleCardInfo> screenChatsList
        {
            get{ return this._screenChatsList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
