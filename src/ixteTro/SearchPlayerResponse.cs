/*
 * Returns a required status block and a repeated list of ArenaPlayerInfo entries.
 * ShowArenaResponse uses the same entry type at tag 10.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SearchPlayerResponse")]
    public class SearchPlayerResponse : global::ProtoBuf.IExtensible
    {
        public SearchPlayerResponse() {}
        
        private ixteTro.MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ixteTro.MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private readonly global::System.Collections.Generic.List<ixteTro.ArenaPlayerInfo> _arenaPlayerInfos = new global::System.Collections.Generic.List<ixteTro.ArenaPlayerInfo>();
        /// <summary>
        /// Repeated tag 2 with a getter only. Each decoded entry is added to the existing list, and
        /// an empty list puts no tag 2 on the wire. A reply with zero entries therefore decodes to
        /// an empty list, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"arenaPlayerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ixteTro.ArenaPlayerInfo> arenaPlayerInfos
        {
            get { return _arenaPlayerInfos; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
