/*
 * Returns a required status block at tag 1 and a repeated list of ArenaRecordInfo entries at tag
 * 2. Fields this contract does not know pass through the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArenaRecordResponse")]
    public class ShowArenaRecordResponse : global::ProtoBuf.IExtensible
    {
        public ShowArenaRecordResponse() {}
        
        private ixteTro.MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ixteTro.MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private readonly global::System.Collections.Generic.List<ixteTro.ArenaRecordInfo> _recordInfos = new global::System.Collections.Generic.List<ixteTro.ArenaRecordInfo>();
        /// <summary>
        /// Getter-only repeated field created at construction. Decoding appends each
        /// ArenaRecordInfo to it, and an empty list writes no tag 2 data and reads back as empty
        /// rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"recordInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ixteTro.ArenaRecordInfo> recordInfos
        {
            get { return _recordInfos; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
