/*
 * Protobuf-net message holding one required MessageResponse at tag 1.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupStartFormatResponse")]
    [Serializable]
    public class GroupStartFormatResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupStartFormatResponse() {}

        
        /// <summary>
        /// A reference field that is null on a fresh instance until it is set or decoded.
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
