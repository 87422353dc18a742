/*
 * Pairs a required MessageResponse status block at tag 1 with an optional integer buyArenaCount at
 * tag 2. Fields this contract does not declare are kept through the extension object and written
 * back out.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaBuyCountResponse")]
    public class ArenaBuyCountResponse : global::ProtoBuf.IExtensible
    {
        public ArenaBuyCountResponse() {}
        
        private ixteTro.MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ixteTro.MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _buyArenaCount;
        /// <summary>
        /// Optional with default 0, so a count of 0 is not written, and a message without tag 2
        /// reads back as 0. This means 0 and "not sent" look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyArenaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int buyArenaCount
        {
            get { return _buyArenaCount; }
            set { _buyArenaCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
