/*
 * Protobuf-net request carrying an id and an isWant flag. GroupBattleItemSelectResultResponse
 * holds the same two names, but at tags 2 and 3 rather than 1 and 2, so the bytes of one do not
 * line up field for field with the other.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupBattleItemSelectRequest")]
    [Serializable]
    public class GroupBattleItemSelectRequest : IExtensible
    {
        private IExtension extensionObject;
        public GroupBattleItemSelectRequest() {}

        
        private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _isWant;
        /// <summary>
        /// Required, so a false choice is still sent explicitly and never appears as a missing
        /// field.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"isWant", DataFormat = DataFormat.Default)]
        public bool isWant
        {
            get { return _isWant; }
            set { _isWant = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
