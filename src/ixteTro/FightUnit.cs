/*
 * One unit's stats for a fight, as protobuf-net tags 1 to 15: ids, force and intellect, hp with
 * hpPercent, speed, position, team, morale, level data and an optional boss id. Most fields are
 * required and always written; isAmbush, techLevel and bossId are optional and left off when at
 * their defaults. The three floats use FixedSize, so each takes four bytes whatever its value.
 * FightStartResponse and FightRobCityStartResponse carry lists of it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One general as a fight starts; hp / hpPercent gives its total HP.
    /// </summary>
    [ProtoContract(Name = "FightUnit")]
    [Serializable]
    public class FightUnit : IExtensible
    {
        private long _officerId;

        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private int _dataId;

        [ProtoMember(2, IsRequired = true, Name = "dataId", DataFormat = DataFormat.TwosComplement)]
        public int dataId
        {
            get{ return this._dataId; }
            set{ this._dataId = value; }
        }

        private int _force;

        /// <summary>
        /// force and intellect are plain varint ints, so values must fit in int range, and a
        /// negative one would cost ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "force", DataFormat = DataFormat.TwosComplement)]
        public int force
        {
            get{ return this._force; }
            set{ this._force = value; }
        }

        private int _intellect;

        [ProtoMember(4, IsRequired = true, Name = "intellect", DataFormat = DataFormat.TwosComplement)]
        public int intellect
        {
            get{ return this._intellect; }
            set{ this._intellect = value; }
        }

        private float _hp;

        /// <summary>
        /// FixedSize writes the float as four raw bytes; by the class comment's rule, hp 300 with
        /// hpPercent 0.75 means a total of 400.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "hp", DataFormat = DataFormat.FixedSize)]
        public float hp
        {
            get{ return this._hp; }
            set{ this._hp = value; }
        }

        /// <summary>
        /// Current HP as a fraction of the total, above 0 and up to 1.
        /// </summary>
        private float _hpPercent;

        /// <summary>
        /// The bounds leave out 0 so that hp / hpPercent stays defined; at 1 the unit is at full
        /// health and hp equals the total.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = "hpPercent", DataFormat = DataFormat.FixedSize)]
        public float hpPercent
        {
            get{ return this._hpPercent; }
            set{ this._hpPercent = value; }
        }

        private float _speed;

        [ProtoMember(7, IsRequired = true, Name = "speed", DataFormat = DataFormat.FixedSize)]
        public float speed
        {
            get{ return this._speed; }
            set{ this._speed = value; }
        }

        private Tag _position;

        [ProtoMember(8, IsRequired = true, Name = "position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        private TeamType _teamType;

        [ProtoMember(9, IsRequired = true, Name = "teamType", DataFormat = DataFormat.TwosComplement)]
        public TeamType teamType
        {
            get{ return this._teamType; }
            set{ this._teamType = value; }
        }

        private int _morale;

        [ProtoMember(10, IsRequired = true, Name = "morale", DataFormat = DataFormat.TwosComplement)]
        public int morale
        {
            get{ return this._morale; }
            set{ this._morale = value; }
        }

        private bool _isAmbush;

        /// <summary>
        /// Optional with default false: only an ambush unit carries tag 11 on the wire, and a unit
        /// decoded without it is not an ambush.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(11, IsRequired = false, Name = "isAmbush", DataFormat = DataFormat.Default)]
        public bool isAmbush
        {
            get{ return this._isAmbush; }
            set{ this._isAmbush = value; }
        }

        private OfficerQualityLevel _qLevel;

        [ProtoMember(12, IsRequired = true, Name = "qLevel", DataFormat = DataFormat.TwosComplement)]
        public OfficerQualityLevel qLevel
        {
            get{ return this._qLevel; }
            set{ this._qLevel = value; }
        }

        private int _level;

        [ProtoMember(13, IsRequired = true, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get{ return this._level; }
            set{ this._level = value; }
        }

        private int _techLevel;

        /// <summary>
        /// Zero is not sent, and an absent techLevel reads as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(14, IsRequired = false, Name = "techLevel", DataFormat = DataFormat.TwosComplement)]
        public int techLevel
        {
            get{ return this._techLevel; }
            set{ this._techLevel = value; }
        }

        /// <summary>
        /// 0 for a unit that is not a boss.
        /// </summary>
        private int _bossId;

        /// <summary>
        /// Since 0 marks a non-boss and is also the default, non-boss units leave out tag 15
        /// entirely.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(15, IsRequired = false, Name = "bossId", DataFormat = DataFormat.TwosComplement)]
        public int bossId
        {
            get{ return this._bossId; }
            set{ this._bossId = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Fields from a sender with more tags than these are held here and written back out, so
        /// tags 16 and up are kept rather than dropped.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
