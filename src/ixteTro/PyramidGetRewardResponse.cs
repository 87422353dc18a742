/*
 * Reply with a required status message, an optional award and an optional id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PyramidGetRewardResponse")]
    [Serializable]
    public class PyramidGetRewardResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// No DefaultValue is declared, but as a reference it is written only when not null, so a
        /// reply without an award decodes with dropResult null.
        /// </summary>
        private DropResult _dropResult;

        [ProtoMember(2, IsRequired = false, Name = "dropResult", DataFormat = DataFormat.Default)]
        public DropResult dropResult
        {
            get{ return this._dropResult; }
            set{ this._dropResult = value; }
        }

        /// <summary>
        /// Default 0, so an id of 0 is omitted and reads back as 0.
        /// </summary>
        private int _id;

        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get{ return this._id; }
            set{ this._id = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
