/*
 * Returns a required MessageResponse, field 1, together with an optional integer titleId, field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "TitleChangeResponse")]
    [Serializable]
    public class TitleChangeResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private int _titleId;

        /// <summary>
        /// A titleId of 0 equals the default, so it is not written. The reader then leaves titleId
        /// at 0, exactly as if 0 had been sent.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "titleId", DataFormat = DataFormat.TwosComplement)]
        public int titleId
        {
            get{ return this._titleId; }
            set{ this._titleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
