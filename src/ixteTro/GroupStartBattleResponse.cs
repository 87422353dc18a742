/*
 * Protobuf-net message whose only field is a required MessageResponse under tag 1.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupStartBattleResponse")]
    [Serializable]
    public class GroupStartBattleResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupStartBattleResponse() {}

        
        /// <summary>
        /// Starts null; once assigned it is written as a nested, length-prefixed message.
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
