/*
 * Names one role by its 64-bit id in required field 1, in a request to remove a screen chat.
 * Unknown fields from the wire survive in the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RemoveScreenChatRequest")]
    [Serializable]
    public class RemoveScreenChatRequest : IExtensible
    {
        private long _roleId;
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
