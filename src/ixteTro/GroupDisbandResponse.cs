/*
 * Protobuf-net message wrapping a single required MessageResponse under tag 1.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupDisbandResponse")]
    [Serializable]
    public class GroupDisbandResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupDisbandResponse() {}

        
        /// <summary>
        /// A reference field that starts null; when present it is encoded as a length-delimited
        /// submessage.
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
