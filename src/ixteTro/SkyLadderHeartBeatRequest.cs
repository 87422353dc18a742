/*
 * A protobuf-net message with no fields, so it encodes to an empty payload. Undeclared fields read
 * from the wire are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SkyLadderHeartBeatRequest")]
    public class SkyLadderHeartBeatRequest : global::ProtoBuf.IExtensible
    {
        public SkyLadderHeartBeatRequest() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
