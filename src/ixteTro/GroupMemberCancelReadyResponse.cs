/*
 * Protobuf-net message holding a single required MessageResponse at tag 1.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupMemberCancelReadyResponse")]
    [Serializable]
    public class GroupMemberCancelReadyResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupMemberCancelReadyResponse() {}

        
        /// <summary>
        /// Starts null and is serialized as a length-prefixed submessage once assigned.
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
