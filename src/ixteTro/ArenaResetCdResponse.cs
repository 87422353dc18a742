/*
 * Wraps a single required MessageResponse at tag 1 as the whole reply. Unknown fields are kept in
 * the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaResetCdResponse")]
    public class ArenaResetCdResponse : global::ProtoBuf.IExtensible
    {
        public ArenaResetCdResponse() {}
        
        private ixteTro.MessageResponse _messageResponse;
        /// <summary>
        /// MessageResponse is a nested message, encoded with a length prefix. Being required, it is
        /// written whenever it is set, even if all of its own fields are at their defaults.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ixteTro.MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
