/*
 * Carries one grant of rewards as a protobuf message of fourteen optional fields: eleven int
 * amounts and three lists of equipment, items and officers. Every amount has DefaultValue 0, so
 * protobuf-net writes only non-zero amounts and an absent one decodes as 0; every list is
 * getter-only, starts empty and is filled in place. A reply granting 50 diamonds and nothing else
 * therefore carries just field 5, and every other property reads 0 or an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// What a fight, award or gift gives. Every amount 0 and every list empty means nothing dropped
    /// (Game.CheckDropResult).
    /// </summary>
    [ProtoContract(Name = "DropResult")]
    [Serializable]
    public class DropResult : IExtensible
    {
        private int _armyProvision;

        /// <summary>
        /// Field numbers 1 to 14 follow the members' alphabetical order; encoded messages depend on
        /// these numbers, so a member keeps its number and a new one takes a number above 14.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "armyProvision", DataFormat = DataFormat.TwosComplement)]
        public int armyProvision
        {
            get{ return this._armyProvision; }
            set{ this._armyProvision = value; }
        }

        private int _cardSoul;

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "cardSoul", DataFormat = DataFormat.TwosComplement)]
        public int cardSoul
        {
            get{ return this._cardSoul; }
            set{ this._cardSoul = value; }
        }

        private int _contribute;

        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "contribute", DataFormat = DataFormat.TwosComplement)]
        public int contribute
        {
            get{ return this._contribute; }
            set{ this._contribute = value; }
        }

        private int _dailyStrength;

        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = "dailyStrength", DataFormat = DataFormat.TwosComplement)]
        public int dailyStrength
        {
            get{ return this._dailyStrength; }
            set{ this._dailyStrength = value; }
        }

        private int _diamond;

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative amount takes ten bytes while 0 takes
        /// none, being skipped.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = "diamond", DataFormat = DataFormat.TwosComplement)]
        public int diamond
        {
            get{ return this._diamond; }
            set{ this._diamond = value; }
        }

        /// <summary>
        /// Repeated field 6; each EquipInfo is a nested message, and the property cannot be
        /// replaced, only added to or cleared.
        /// </summary>
        private readonly List<EquipInfo> _equipInfos = new List<EquipInfo>();
        [ProtoMember(6, Name = "equipInfos", DataFormat = DataFormat.Default)]
        public List<EquipInfo> equipInfos
        {
            get{ return this._equipInfos; }
        }

        private int _hammer;

        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = "hammer", DataFormat = DataFormat.TwosComplement)]
        public int hammer
        {
            get{ return this._hammer; }
            set{ this._hammer = value; }
        }

        private int _honor;

        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = "honor", DataFormat = DataFormat.TwosComplement)]
        public int honor
        {
            get{ return this._honor; }
            set{ this._honor = value; }
        }

        private readonly List<ItemInfo> _itemInfos = new List<ItemInfo>();
        [ProtoMember(9, Name = "itemInfos", DataFormat = DataFormat.Default)]
        public List<ItemInfo> itemInfos
        {
            get{ return this._itemInfos; }
        }

        private int _ladderStone;

        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = "ladderStone", DataFormat = DataFormat.TwosComplement)]
        public int ladderStone
        {
            get{ return this._ladderStone; }
            set{ this._ladderStone = value; }
        }

        /// <summary>
        /// Officers in this drop, one nested OfficerInfo per entry; empty when there are none.
        /// </summary>
        private readonly List<OfficerInfo> _officerInfos = new List<OfficerInfo>();
        [ProtoMember(11, Name = "officerInfos", DataFormat = DataFormat.Default)]
        public List<OfficerInfo> officerInfos
        {
            get{ return this._officerInfos; }
        }

        private int _prestige;

        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = "prestige", DataFormat = DataFormat.TwosComplement)]
        public int prestige
        {
            get{ return this._prestige; }
            set{ this._prestige = value; }
        }

        private int _roleExp;

        [DefaultValue(0)]
        [ProtoMember(13, IsRequired = false, Name = "roleExp", DataFormat = DataFormat.TwosComplement)]
        public int roleExp
        {
            get{ return this._roleExp; }
            set{ this._roleExp = value; }
        }

        private int _wraithStone;

        [DefaultValue(0)]
        [ProtoMember(14, IsRequired = false, Name = "wraithStone", DataFormat = DataFormat.TwosComplement)]
        public int wraithStone
        {
            get{ return this._wraithStone; }
            set{ this._wraithStone = value; }
        }

        /// <summary>
        /// Keeps fields whose numbers this class does not declare, so they survive decoding and
        /// re-encoding; Extensible creates it only when asked with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
