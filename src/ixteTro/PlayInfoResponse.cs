/*
 * Defines a protobuf-net message with a required nested MessageResponse followed by 31 optional
 * fields: integers, longs, floats, a string, a bool and a SignDataType enum. Each optional field
 * pairs IsRequired = false with a DefaultValue that matches the backing field's starting value.
 * Protobuf-net therefore leaves out any field equal to its default, and a reader that finds the
 * field absent keeps that same starting value. Values are identified on the wire by field numbers
 * 1 to 32, not by property names, so both sides must keep those numbers in step.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PlayInfoResponse")]
    [Serializable]
    public class PlayInfoResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        /// <summary>
        /// DataFormat.Default on a class type encodes it as a length-delimited submessage under
        /// field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private int _level;

        /// <summary>
        /// With IsRequired false and DefaultValue(0), a level of 0 is skipped on write, so a reader
        /// cannot tell a sent 0 from an omitted field; both read as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get{ return this._level; }
            set{ this._level = value; }
        }

        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""), so an absent nickName reads back as an
        /// empty string rather than null. A non-empty value is written as length-prefixed UTF-8.
        /// </summary>
        private string _nickName = string.Empty;
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "nickName", DataFormat = DataFormat.Default)]
        public string nickName
        {
            get{ return this._nickName; }
            set{ this._nickName = value; }
        }

        private int _icon;

        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = "icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get{ return this._icon; }
            set{ this._icon = value; }
        }

        private int _exp;

        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = "exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
        {
            get{ return this._exp; }
            set{ this._exp = value; }
        }

        private int _cardSoul;

        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = "cardSoul", DataFormat = DataFormat.TwosComplement)]
        public int cardSoul
        {
            get{ return this._cardSoul; }
            set{ this._cardSoul = value; }
        }

        private int _diamond;

        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = "diamond", DataFormat = DataFormat.TwosComplement)]
        public int diamond
        {
            get{ return this._diamond; }
            set{ this._diamond = value; }
        }

        private int _dailyStrength;

        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = "dailyStrength", DataFormat = DataFormat.TwosComplement)]
        public int dailyStrength
        {
            get{ return this._dailyStrength; }
            set{ this._dailyStrength = value; }
        }

        private int _hammer;

        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = "hammer", DataFormat = DataFormat.TwosComplement)]
        public int hammer
        {
            get{ return this._hammer; }
            set{ this._hammer = value; }
        }

        private int _equipStone;

        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = "equipStone", DataFormat = DataFormat.TwosComplement)]
        public int equipStone
        {
            get{ return this._equipStone; }
            set{ this._equipStone = value; }
        }

        private int _honor;

        [DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = "honor", DataFormat = DataFormat.TwosComplement)]
        public int honor
        {
            get{ return this._honor; }
            set{ this._honor = value; }
        }

        private long _strengthCdTime;

        /// <summary>
        /// A 64-bit varint, omitted when 0. A value of 1,000,000,000,000 needs 40 bits and so takes
        /// six varint bytes after its key.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(12, IsRequired = false, Name = "strengthCdTime", DataFormat = DataFormat.TwosComplement)]
        public long strengthCdTime
        {
            get{ return this._strengthCdTime; }
            set{ this._strengthCdTime = value; }
        }

        private float _famousForce;

        /// <summary>
        /// FixedSize makes each float a 4-byte fixed32 value after its key. For field 13 the key is
        /// (13 &lt;&lt; 3) | 5 = 109, which fits in one byte, so a nonzero famousForce costs five
        /// bytes.
        /// </summary>
        [DefaultValue(0f)]
        [ProtoMember(13, IsRequired = false, Name = "famousForce", DataFormat = DataFormat.FixedSize)]
        public float famousForce
        {
            get{ return this._famousForce; }
            set{ this._famousForce = value; }
        }

        private float _famousIntelligence;

        [DefaultValue(0f)]
        [ProtoMember(14, IsRequired = false, Name = "famousIntelligence", DataFormat = DataFormat.FixedSize)]
        public float famousIntelligence
        {
            get{ return this._famousIntelligence; }
            set{ this._famousIntelligence = value; }
        }

        private float _famousTroops;

        [DefaultValue(0f)]
        [ProtoMember(15, IsRequired = false, Name = "famousTroops", DataFormat = DataFormat.FixedSize)]
        public float famousTroops
        {
            get{ return this._famousTroops; }
            set{ this._famousTroops = value; }
        }

        private int _vipGrade;

        /// <summary>
        /// From field 16 on, the key (field &lt;&lt; 3 | wire type) exceeds 127 and needs a
        /// two-byte varint. For vipGrade the key is 16 &lt;&lt; 3 = 128, encoded as 0x80 0x01.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(16, IsRequired = false, Name = "vipGrade", DataFormat = DataFormat.TwosComplement)]
        public int vipGrade
        {
            get{ return this._vipGrade; }
            set{ this._vipGrade = value; }
        }

        private int _buyStrengthCount;

        [DefaultValue(0)]
        [ProtoMember(17, IsRequired = false, Name = "buyStrengthCount", DataFormat = DataFormat.TwosComplement)]
        public int buyStrengthCount
        {
            get{ return this._buyStrengthCount; }
            set{ this._buyStrengthCount = value; }
        }

        private int _buyMoneyCount;

        [DefaultValue(0)]
        [ProtoMember(18, IsRequired = false, Name = "buyMoneyCount", DataFormat = DataFormat.TwosComplement)]
        public int buyMoneyCount
        {
            get{ return this._buyMoneyCount; }
            set{ this._buyMoneyCount = value; }
        }

        private int _signCount;

        [DefaultValue(0)]
        [ProtoMember(19, IsRequired = false, Name = "signCount", DataFormat = DataFormat.TwosComplement)]
        public int signCount
        {
            get{ return this._signCount; }
            set{ this._signCount = value; }
        }

        /// <summary>
        /// Starts at SignDataType.none to match its DefaultValue, so an absent field reads back as
        /// none. Any other value is written as its numeric varint under field 20, whose key of 160
        /// takes two bytes. If the initializer and DefaultValue disagreed, a value equal to the
        /// DefaultValue would be skipped on write and the reader would get the initializer instead.
        /// </summary>
        private SignDataType _signDataType = SignDataType.none;
        [ProtoMember(20, IsRequired = false, Name = "signDataType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(SignDataType.none)]
        public SignDataType signDataType
        {
            get{ return this._signDataType; }
            set{ this._signDataType = value; }
        }

        private int _armyProvisions;

        [DefaultValue(0)]
        [ProtoMember(21, IsRequired = false, Name = "armyProvisions", DataFormat = DataFormat.TwosComplement)]
        public int armyProvisions
        {
            get{ return this._armyProvisions; }
            set{ this._armyProvisions = value; }
        }

        private int _changeNickNameCount;

        [DefaultValue(0)]
        [ProtoMember(22, IsRequired = false, Name = "changeNickNameCount", DataFormat = DataFormat.TwosComplement)]
        public int changeNickNameCount
        {
            get{ return this._changeNickNameCount; }
            set{ this._changeNickNameCount = value; }
        }

        private int _sendPublicChatCount;

        [DefaultValue(0)]
        [ProtoMember(23, IsRequired = false, Name = "sendPublicChatCount", DataFormat = DataFormat.TwosComplement)]
        public int sendPublicChatCount
        {
            get{ return this._sendPublicChatCount; }
            set{ this._sendPublicChatCount = value; }
        }

        private bool _monthCardInfo;
        /// <summary>
        /// A bool in Default format goes out as a varint 0 or 1. Since false is the default, only
        /// true is ever written.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(24, IsRequired = false, Name = "monthCardInfo", DataFormat = DataFormat.Default)]
        public bool monthCardInfo
        {
            get{ return this._monthCardInfo; }
            set{ this._monthCardInfo = value; }
        }

        private long _monthExpireTime;

        /// <summary>
        /// Uses the same long encoding as strengthCdTime. Its key is 25 &lt;&lt; 3 = 200, which
        /// takes two bytes.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(25, IsRequired = false, Name = "monthExpireTime", DataFormat = DataFormat.TwosComplement)]
        public long monthExpireTime
        {
            get{ return this._monthExpireTime; }
            set{ this._monthExpireTime = value; }
        }

        private int _chargeCount;
        [DefaultValue(0)]
        [ProtoMember(26, IsRequired = false, Name = "chargeCount", DataFormat = DataFormat.TwosComplement)]
        public int chargeCount
        {
            get{ return this._chargeCount; }
            set{ this._chargeCount = value; }
        }

        private int _wraithStone;

        [DefaultValue(0)]
        [ProtoMember(27, IsRequired = false, Name = "wraithStone", DataFormat = DataFormat.TwosComplement)]
        public int wraithStone
        {
            get{ return this._wraithStone; }
            set{ this._wraithStone = value; }
        }

        private int _ladderStone;

        [DefaultValue(0)]
        [ProtoMember(28, IsRequired = false, Name = "ladderStone", DataFormat = DataFormat.TwosComplement)]
        public int ladderStone
        {
            get{ return this._ladderStone; }
            set{ this._ladderStone = value; }
        }

        private int _titleId;

        [DefaultValue(0)]
        [ProtoMember(29, IsRequired = false, Name = "titleId", DataFormat = DataFormat.TwosComplement)]
        public int titleId
        {
            get{ return this._titleId; }
            set{ this._titleId = value; }
        }

        private int _arenaRank;

        [DefaultValue(0)]
        [ProtoMember(30, IsRequired = false, Name = "arenaRank", DataFormat = DataFormat.TwosComplement)]
        public int arenaRank
        {
            get{ return this._arenaRank; }
            set{ this._arenaRank = value; }
        }

        private int _skyladderScore;

        [DefaultValue(0)]
        [ProtoMember(31, IsRequired = false, Name = "skyladderScore", DataFormat = DataFormat.TwosComplement)]
        public int skyladderScore
        {
            get{ return this._skyladderScore; }
            set{ this._skyladderScore = value; }
        }

        private int _prestige;

        [DefaultValue(0)]
        [ProtoMember(32, IsRequired = false, Name = "prestige", DataFormat = DataFormat.TwosComplement)]
        public int prestige
        {
            get{ return this._prestige; }
            set{ this._prestige = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose numbers this class does not declare, so
        /// re-encoding the object writes them back.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// With createIfMissing false this returns the stored extension, or null if none exists.
        /// With true it first creates one and stores it in extensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
