/*
 * Defines a protobuf-net message with a required nested MessageResponse and ten optional 32-bit
 * counters under fields 2 to 11. Each counter has DefaultValue(0), matching an int's starting
 * value. Protobuf-net therefore omits zeros on write, and a reader sees 0 both for a sent zero and
 * for a missing field. Several counters share names with PlayInfoResponse fields but sit under
 * different numbers here: cardSoul is 6 there and 2 here, and diamond is 7 there and 3 here.
 * Encoded bytes of one type therefore do not decode as the other.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PlayerMoneyResponse")]
    [Serializable]
    public class PlayerMoneyResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        /// <summary>
        /// Written as a length-delimited submessage under field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private int _cardSoul;

        /// <summary>
        /// A cardSoul of 300 encodes as key 0x10 followed by the varint 0xAC 0x02. A negative value
        /// would take ten bytes, because the encoding is TwosComplement rather than ZigZag.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "cardSoul", DataFormat = DataFormat.TwosComplement)]
        public int cardSoul
        {
            get{ return this._cardSoul; }
            set{ this._cardSoul = value; }
        }

        private int _diamond;

        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "diamond", DataFormat = DataFormat.TwosComplement)]
        public int diamond
        {
            get{ return this._diamond; }
            set{ this._diamond = value; }
        }

        private int _dailyStrength;

        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = "dailyStrength", DataFormat = DataFormat.TwosComplement)]
        public int dailyStrength
        {
            get{ return this._dailyStrength; }
            set{ this._dailyStrength = value; }
        }

        private int _hammer;

        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = "hammer", DataFormat = DataFormat.TwosComplement)]
        public int hammer
        {
            get{ return this._hammer; }
            set{ this._hammer = value; }
        }

        private int _honor;

        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = "honor", DataFormat = DataFormat.TwosComplement)]
        public int honor
        {
            get{ return this._honor; }
            set{ this._honor = value; }
        }

        private int _wraithStone;

        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = "wraithStone", DataFormat = DataFormat.TwosComplement)]
        public int wraithStone
        {
            get{ return this._wraithStone; }
            set{ this._wraithStone = value; }
        }

        private int _ladderStone;

        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = "ladderStone", DataFormat = DataFormat.TwosComplement)]
        public int ladderStone
        {
            get{ return this._ladderStone; }
            set{ this._ladderStone = value; }
        }

        private int _armyProvisions;

        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = "armyProvisions", DataFormat = DataFormat.TwosComplement)]
        public int armyProvisions
        {
            get{ return this._armyProvisions; }
            set{ this._armyProvisions = value; }
        }

        private int _jadePoint;

        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = "jadePoint", DataFormat = DataFormat.TwosComplement)]
        public int jadePoint
        {
            get{ return this._jadePoint; }
            set{ this._jadePoint = value; }
        }

        private int _pyramidPoint;

        [DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = "pyramidPoint", DataFormat = DataFormat.TwosComplement)]
        public int pyramidPoint
        {
            get{ return this._pyramidPoint; }
            set{ this._pyramidPoint = value; }
        }
        /// <summary>
        /// Holds wire fields whose numbers this class does not declare, so a decode and re-encode
        /// passes them through.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
