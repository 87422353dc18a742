/*
 * Defines a protobuf-net message with a required nested MessageResponse, an optional signCount, an
 * optional SignDataType enum and a repeated list of DropResult submessages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "SignResponse")]
    [Serializable]
    public class SignResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private int _signCount;

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "signCount", DataFormat = DataFormat.TwosComplement)]
        public int signCount
        {
            get{ return this._signCount; }
            set{ this._signCount = value; }
        }

        /// <summary>
        /// Starts at SignDataType.none to match its DefaultValue, so an absent field decodes to
        /// none. If the two disagreed, a value equal to the DefaultValue would be skipped on write,
        /// and the reader would get the initializer instead of what was sent.
        /// </summary>
        private SignDataType _signDataType = SignDataType.none;
        [ProtoMember(3, IsRequired = false, Name = "signDataType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(SignDataType.none)]
        public SignDataType signDataType
        {
            get{ return this._signDataType; }
            set{ this._signDataType = value; }
        }
        /// <summary>
        /// Created up front with no setter, so decoded DropResult entries are appended in wire
        /// order and an empty list writes no bytes.
        /// </summary>
        private readonly List<DropResult> _dropResults = new List<DropResult>();
        [ProtoMember(4, Name = "dropResults", DataFormat = DataFormat.Default)]
        public List<DropResult> dropResults
        {
            get{ return this._dropResults; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
