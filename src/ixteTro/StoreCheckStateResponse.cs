/*
 * Pairs a required MessageResponse, field 1, with an optional isOpen flag, field 2. Because isOpen
 * defaults to false and is not required, a false value is never put on the wire. A reader that
 * finds no field 2 keeps false and cannot tell it from a sender that never set the flag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// Whether the store asked about is there now; STORE_BLACK_BUSINESSMAN pushes it for the black market.
    /// </summary>
    [ProtoContract(Name = "StoreCheckStateResponse")]
    [Serializable]
    public class StoreCheckStateResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        /// <summary>
        /// DataFormat.Default on a class-typed member writes it as a nested, length-prefixed
        /// sub-message.
        /// </summary>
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

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
