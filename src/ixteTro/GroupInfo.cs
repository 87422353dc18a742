/*
 * Protobuf-net message with six required fields: an id, a name string, a nested RoleCardInfo, a
 * nested BossInfo, a memberCount and an isInBattle flag. Because boss reuses BossInfo, that type's
 * optional uniqueId is dropped inside this message whenever it is 0.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupInfo")]
    [Serializable]
    public class GroupInfo : IExtensible
    {
        private IExtension extensionObject;
        public GroupInfo() {}

        
        private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// name starts null and is written as a length-prefixed UTF-8 string.
        /// </summary>
        private string _name;
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// roleInfo and boss are reference fields that start null; each is encoded as a nested
        /// length-delimited message.
        /// </summary>
        private RoleCardInfo _roleInfo;
        [ProtoMember(3, IsRequired = true, Name=@"roleInfo", DataFormat = DataFormat.Default)]
        public RoleCardInfo roleInfo
        {
            get { return _roleInfo; }
            set { _roleInfo = value; }
        }

        private BossInfo _boss;
        [ProtoMember(4, IsRequired = true, Name=@"boss", DataFormat = DataFormat.Default)]
        public BossInfo boss
        {
            get { return _boss; }
            set { _boss = value; }
        }

        private int _memberCount;
        /// <summary>
        /// A plain int with no range check in this class; a negative count would cost ten bytes on
        /// the wire.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"memberCount", DataFormat = DataFormat.TwosComplement)]
        public int memberCount
        {
            get { return _memberCount; }
            set { _memberCount = value; }
        }

        private bool _isInBattle;
        /// <summary>
        /// Required, so false goes out explicitly as a single zero byte after its key.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"isInBattle", DataFormat = DataFormat.Default)]
        public bool isInBattle
        {
            get { return _isInBattle; }
            set { _isInBattle = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
