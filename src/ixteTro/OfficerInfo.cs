/*
 * Describes one officer as seven required fields, tagged 1 to 7 in declaration order. Because
 * every field is required, each one is written on every send, so an entry that only sets itemId
 * still carries officerId, level and the rest as 0. Ints and longs use plain varint form, so a
 * negative value takes ten bytes.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One general: in DropResult.officerInfos only its item id; in the card list
    /// (ShowCardsResponse) its id, table id, level, stars, quality and team place (0 not in the team).
    /// </summary>
    [ProtoContract(Name = "OfficerInfo")]
    [Serializable]
    public class OfficerInfo : IExtensible
    {
        private int _itemId;

        [ProtoMember(1, IsRequired = true, Name = "itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {
            get{ return this._itemId; }
            set{ this._itemId = value; }
        }

        /// <summary>
        /// A 64-bit id, unlike the int itemId and dataId, so code that stores it must keep the long
        /// width.
        /// </summary>
        private long _officerId;

        [ProtoMember(2, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private int _dataId;

        [ProtoMember(3, IsRequired = true, Name = "dataId", DataFormat = DataFormat.TwosComplement)]
        public int dataId
        {
            get{ return this._dataId; }
            set{ this._dataId = value; }
        }

        /// <summary>
        /// level and star are independent ints; nothing here ties them to each other or to dataId.
        /// </summary>
        private int _level;

        [ProtoMember(4, IsRequired = true, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get{ return this._level; }
            set{ this._level = value; }
        }

        private int _star;

        [ProtoMember(5, IsRequired = true, Name = "star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get{ return this._star; }
            set{ this._star = value; }
        }

        /// <summary>
        /// Sent as the enum's numeric value; OfficerResolveResponse.roleIconCode carries the same
        /// kind of value as a bare int.
        /// </summary>
        private OfficerQualityLevel _qLevel;

        [ProtoMember(6, IsRequired = true, Name = "qLevel", DataFormat = DataFormat.TwosComplement)]
        public OfficerQualityLevel qLevel
        {
            get{ return this._qLevel; }
            set{ this._qLevel = value; }
        }

        private int _position;

        [ProtoMember(7, IsRequired = true, Name = "position", DataFormat = DataFormat.TwosComplement)]
        public int position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
