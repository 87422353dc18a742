/*
 * Answers a screen-chat removal with a required status message and the id of the role it concerns.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RemoveScreenChatResponse")]
    [Serializable]
    public class RemoveScreenChatResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private long _roleId;

        /// <summary>
        /// The 0L default means a role id of 0 is left off the wire. When field 2 is absent on
        /// read, the property keeps its initial 0, so 0 and "absent" decode alike.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(2, IsRequired = false, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get{ return this._roleId; }
            set{ this._roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
