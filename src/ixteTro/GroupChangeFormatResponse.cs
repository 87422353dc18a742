/*
 * Protobuf-net message whose sole field is a required MessageResponse nested under tag 1.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupChangeFormatResponse")]
    [Serializable]
    public class GroupChangeFormatResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupChangeFormatResponse() {}

        
        /// <summary>
        /// Holds the nested reply object, which is null on a fresh instance until it is assigned or
        /// read from the wire.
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
