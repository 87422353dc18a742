/*
 * Carries one required 64-bit officerId under tag 1, written even when 0, and keeps unknown fields
 * through its extension object for re-encoding.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ReleaseBuffRequest")]
    [Serializable]
    public class ReleaseBuffRequest : IExtensible
    {
        private long _officerId;

        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
