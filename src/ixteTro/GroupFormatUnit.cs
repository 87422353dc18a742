/*
 * Protobuf-net message with seven required fields: two 64-bit ids, a dataId, a nested Tag
 * position, a cardLevel, a qLevel and a teamType. GroupChangeFormatRequest and
 * GroupChangeFormatPushResponse each carry one of these, and GroupStartFormatPushResponse carries
 * a list of them, so any tag change here alters all three. Every field is written even at its
 * default value.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupFormatUnit")]
    [Serializable]
    public class GroupFormatUnit : IExtensible
    {
        private IExtension extensionObject;
        public GroupFormatUnit() {}

        
        private long _roleId;
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// roleId and officerId are longs, so as varints each can take up to ten bytes, while
        /// dataId and cardLevel are ints.
        /// </summary>
        private long _officerId;
        [ProtoMember(2, IsRequired = true, Name=@"officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get { return _officerId; }
            set { _officerId = value; }
        }

        private int _dataId;
        [ProtoMember(3, IsRequired = true, Name=@"dataId", DataFormat = DataFormat.TwosComplement)]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }

        /// <summary>
        /// position is a nested Tag message written length-prefixed under tag 4; it starts null on
        /// a new instance.
        /// </summary>
        private Tag _position;
        [ProtoMember(4, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get { return _position; }
            set { _position = value; }
        }

        private int _cardLevel;
        [ProtoMember(5, IsRequired = true, Name=@"cardLevel", DataFormat = DataFormat.TwosComplement)]
        public int cardLevel
        {
            get { return _cardLevel; }
            set { _cardLevel = value; }
        }

        private OfficerQualityLevel _qLevel;
        /// <summary>
        /// qLevel uses TwosComplement like the integer fields and is required, so it is written
        /// even at its default.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"qLevel", DataFormat = DataFormat.TwosComplement)]
        public OfficerQualityLevel qLevel
        {
            get { return _qLevel; }
            set { _qLevel = value; }
        }

        private TeamType _teamType;
        /// <summary>
        /// teamType follows the same rule as qLevel: required, varint format, and always present in
        /// the output.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name=@"teamType", DataFormat = DataFormat.TwosComplement)]
        public TeamType teamType
        {
            get { return _teamType; }
            set { _teamType = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
