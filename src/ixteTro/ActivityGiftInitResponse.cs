/*
 * Server's reply with the gift-bag state as a protobuf message: a required status followed by two
 * optional values that protobuf-net leaves off the wire while they hold their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// A gift bag on sale (the special offer, or the VIP gift): whether it is on and how many may still be bought.
    /// </summary>
    [ProtoContract(Name = "ActivityGiftInitResponse")]
    [Serializable]
    public class ActivityGiftInitResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        /// <summary>
        /// IsRequired makes protobuf-net write this field on every encode.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private bool _isOpen;

        /// <summary>
        /// A closed offer is sent as no field at all and reads back false.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = "isOpen", DataFormat = DataFormat.Default)]
        public bool isOpen
        {
            get{ return this._isOpen; }
            set{ this._isOpen = value; }
        }

        private int _leftCount;

        /// <summary>
        /// 0 is omitted on encode and an absent field decodes as 0, so none left and not sent look
        /// alike.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "leftCount", DataFormat = DataFormat.TwosComplement)]
        public int leftCount
        {
            get{ return this._leftCount; }
            set{ this._leftCount = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
