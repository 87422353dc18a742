/*
 * Protobuf-net message whose only field is a MessageResponse, nested length-prefixed under tag 1.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupBattleItemSelectResponse")]
    [Serializable]
    public class GroupBattleItemSelectResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupBattleItemSelectResponse() {}

        
        /// <summary>
        /// Null on a fresh instance until the caller assigns it or tag 1 is read from the input.
        /// </summary>
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
