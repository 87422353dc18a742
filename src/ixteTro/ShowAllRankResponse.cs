/*
 * Returns a required status block at tag 1 and a repeated list of ArenaRankPlayerInfo entries at
 * tag 2. Unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowAllRankResponse")]
    public class ShowAllRankResponse : global::ProtoBuf.IExtensible
    {
        public ShowAllRankResponse() {}
        
        private ixteTro.MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ixteTro.MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private readonly global::System.Collections.Generic.List<ixteTro.ArenaRankPlayerInfo> _randPlayerInfos = new global::System.Collections.Generic.List<ixteTro.ArenaRankPlayerInfo>();
        /// <summary>
        /// Getter-only repeated field: decoding appends each ArenaRankPlayerInfo to this list,
        /// which exists from construction. With zero entries, nothing is written for tag 2 and the
        /// list decodes as empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"randPlayerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ixteTro.ArenaRankPlayerInfo> randPlayerInfos
        {
            get { return _randPlayerInfos; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
