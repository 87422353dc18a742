/*
 * Server's reply about a society buff activity as a protobuf message: a required status, whether
 * the activity is open and the buff it adds. Both optional fields are dropped from the encoding
 * while they hold their defaults, false and 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ActivitySocietyBuffResponse")]
    [Serializable]
    public class ActivitySocietyBuffResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private bool _isOpen;

        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = "isOpen", DataFormat = DataFormat.Default)]
        public bool isOpen
        {
            get{ return this._isOpen; }
            set{ this._isOpen = value; }
        }

        private int _addBuff;

        /// <summary>
        /// Decodes as 0 when absent, the same value an explicit 0 would give, since 0 is never
        /// sent.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "addBuff", DataFormat = DataFormat.TwosComplement)]
        public int addBuff
        {
            get{ return this._addBuff; }
            set{ this._addBuff = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
