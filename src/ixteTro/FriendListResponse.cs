using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The answer to the friend list request: once it has come the town asks no more.
    /// </summary>
    [ProtoContract(Name = "FriendListResponse")]
    [Serializable]
    public class FriendListResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
