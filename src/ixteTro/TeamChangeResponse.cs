using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The answer to a team change; the client reads nothing of it.
    /// </summary>
    [ProtoContract(Name = "TeamChangeResponse")]
    [Serializable]
    public class TeamChangeResponse : IExtensible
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
