/*
 * Protobuf-net entry of three required ints, id, itemId and itemCount; it is the element type of
 * GroupBattleItemStartResponse.rollInfos.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupBattleRollInfo")]
    [Serializable]
    public class GroupBattleRollInfo : IExtensible
    {
        private IExtension extensionObject;
        public GroupBattleRollInfo() {}

        
        private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _itemId;
        [ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _itemCount;
        /// <summary>
        /// All three ints are plain varints: values from 0 to 127 take one byte, 128 to 16383 take
        /// two, and any negative value takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"itemCount", DataFormat = DataFormat.TwosComplement)]
        public int itemCount
        {
            get { return _itemCount; }
            set { _itemCount = value; }
        }


        #region IExtensible

        /// <summary>
        /// Returns the unknown-field store, allocating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
