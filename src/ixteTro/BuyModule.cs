/*
 * Defines a protobuf-net message of two required integers, multiple and moneyCount, which
 * BuyMoneyResponse carries in a repeated list. Because both are required, each is written even
 * when it is zero.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "BuyModule")]
    [Serializable]
    public class BuyModule : IExtensible
    {
        private int _multiple;
        /// <summary>
        /// TwosComplement writes a plain varint, so a multiple of 5 takes one byte but a negative
        /// value such as -1 takes ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "multiple", DataFormat = DataFormat.TwosComplement)]
        public int multiple
        {
            get{ return this._multiple; }
            set{ this._multiple = value; }
        }
        private long _moneyCount;
        [ProtoMember(2, IsRequired = true, Name = "moneyCount", DataFormat = DataFormat.TwosComplement)]
        public long moneyCount
        {
            get{ return this._moneyCount; }
            set{ this._moneyCount = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
