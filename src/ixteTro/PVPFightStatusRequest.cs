/*
 * Carries one required 64-bit targetRoleId under tag 1, always written even when 0, plus any
 * unknown fields that the extension object keeps for re-encoding.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PVPFightStatusRequest")]
    [Serializable]
    public class PVPFightStatusRequest : IExtensible
    {
        private long _targetRoleId;

        [ProtoMember(1, IsRequired = true, Name = "targetRoleId", DataFormat = DataFormat.TwosComplement)]
        public long targetRoleId
        {
            get{ return this._targetRoleId; }
            set{ this._targetRoleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
