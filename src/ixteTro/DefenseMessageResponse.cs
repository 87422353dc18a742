/*
 * Declares a protobuf message with no fields of its own. It carries meaning only through its type,
 * and any unknown fields a sender adds are held by the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DefenseMessageResponse")]
    public class DefenseMessageResponse : global::ProtoBuf.IExtensible
    {
        public DefenseMessageResponse() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
