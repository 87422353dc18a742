/*
 * Defines a protobuf-net message with one required 64-bit roleId under field 1.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PlayInfoRequest")]
    [Serializable]
    public class PlayInfoRequest : IExtensible
    {
        private long _roleId;
        /// <summary>
        /// A long with TwosComplement is a plain varint, so the full 64-bit range fits, but any
        /// negative id costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get{ return this._roleId; }
            set{ this._roleId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
