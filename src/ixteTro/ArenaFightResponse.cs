/*
 * Holds two ranks and a reward as three required integer fields at tags 1 to 3. Unlike the sibling
 * response types, it has no messageResponse status block. Unknown fields survive through the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaFightResponse")]
    public class ArenaFightResponse : global::ProtoBuf.IExtensible
    {
        public ArenaFightResponse() {}
        
        private int _oldRank;
        /// <summary>
        /// IsRequired makes the serializer write the value even when it is 0. TwosComplement writes
        /// a plain varint, so a small rank such as 3 takes one byte, while a negative value such as
        /// -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oldRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oldRank
        {
            get { return _oldRank; }
            set { _oldRank = value; }
        }
        private int _currentRank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"currentRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currentRank
        {
            get { return _currentRank; }
            set { _currentRank = value; }
        }
        private int _reward;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward
        {
            get { return _reward; }
            set { _reward = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
