/*
 * Defines a protobuf-net message whose only field is a required MessageResponse, encoded as a
 * length-delimited submessage under field 1.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "BuyStrengthResponse")]
    [Serializable]
    public class BuyStrengthResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }
        /// <summary>
        /// Holds any wire fields this class does not declare, so they are kept through a decode and
        /// re-encode.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
