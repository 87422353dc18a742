/*
 * Defines a protobuf-net message that pairs a required nested MessageResponse with a repeated list
 * of BuyModule entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "BuyMoneyResponse")]
    [Serializable]
    public class BuyMoneyResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net appends each decoded
        /// BuyModule to it. It is never null, and an empty list writes no bytes.
        /// </summary>
        private readonly List<BuyModule> _buyModule = new List<BuyModule>();
        [ProtoMember(2, Name = "buyModule", DataFormat = DataFormat.Default)]
        public List<BuyModule> buyModule
        {
            get{ return this._buyModule; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
