/*
 * Protobuf-net message with one required MessageResponse nested under tag 1.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupMemberReadyResponse")]
    [Serializable]
    public class GroupMemberReadyResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupMemberReadyResponse() {}

        
        /// <summary>
        /// Null on construction; filled by the caller or by tag 1 during deserialization.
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
