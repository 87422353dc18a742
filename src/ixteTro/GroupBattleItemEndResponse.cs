/*
 * Protobuf-net message pairing a 32-bit id with a 64-bit roleId; both are required and both are
 * sent as plain varints.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupBattleItemEndResponse")]
    [Serializable]
    public class GroupBattleItemEndResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupBattleItemEndResponse() {}

        
        private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private long _roleId;
        /// <summary>
        /// With TwosComplement a long is written as a varint of its raw bits, so 5 takes one byte
        /// while any negative roleId takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
