/*
 * Carries a role name, icon, score and server id as four required protobuf fields. Unlike
 * MatchingResponse and MatchingEndResponse, it has no MessageResponse status block. Unknown fields
 * pass through the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MatchingSuccessResponse")]
    public class MatchingSuccessResponse : global::ProtoBuf.IExtensible
    {
        public MatchingSuccessResponse() {}
        
        private string _roleName;
        /// <summary>
        /// Required strings are written even when empty. The serializer encodes them as UTF-8 with
        /// a length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        private string _roleIcon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roleIcon
        {
            get { return _roleIcon; }
            set { _roleIcon = value; }
        }
        private int _roleScore;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleScore
        {
            get { return _roleScore; }
            set { _roleScore = value; }
        }
        private int _serverId;
        /// <summary>
        /// serverId is a plain varint: a server id of 5 takes one byte, while a negative value
        /// takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
