/*
 * Protobuf-net message with four required fields, in tag order: roleId, id, isWant and rollNumber.
 * Every field is written even at its default value, so a reader always finds all four tags in what
 * this type sends. Because id and isWant sit at tags 2 and 3 here, a request's bytes cannot be
 * decoded with this type.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupBattleItemSelectResultResponse")]
    [Serializable]
    public class GroupBattleItemSelectResultResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupBattleItemSelectResultResponse() {}

        
        private long _roleId;
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private int _id;
        [ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _isWant;
        [ProtoMember(3, IsRequired = true, Name=@"isWant", DataFormat = DataFormat.Default)]
        public bool isWant
        {
            get { return _isWant; }
            set { _isWant = value; }
        }

        /// <summary>
        /// A plain varint, not zigzag: a rollNumber from 0 to 127 takes one byte, but a negative
        /// one takes ten.
        /// </summary>
        private int _rollNumber;
        [ProtoMember(4, IsRequired = true, Name=@"rollNumber", DataFormat = DataFormat.TwosComplement)]
        public int rollNumber
        {
            get { return _rollNumber; }
            set { _rollNumber = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
