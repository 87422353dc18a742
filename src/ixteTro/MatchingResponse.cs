/*
 * Returns a required MessageResponse status block at tag 1 and an optional matchingTime at tag 2.
 * Undeclared fields are preserved by the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MatchingResponse")]
    public class MatchingResponse : global::ProtoBuf.IExtensible
    {
        public MatchingResponse() {}
        
        private ixteTro.MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ixteTro.MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _matchingTime;
        /// <summary>
        /// Optional with default 0, so a matchingTime of 0 is not written and an absent tag 2 reads
        /// back as 0. A reply carrying only the status block therefore decodes with matchingTime
        /// set to 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"matchingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int matchingTime
        {
            get { return _matchingTime; }
            set { _matchingTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
