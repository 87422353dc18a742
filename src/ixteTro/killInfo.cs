/*
 * Pairs two officer ids as required 64-bit varint fields 1 and 2, so both are always written, even
 * when 0.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// officerId killed targetOfficerId.
    /// </summary>
    [ProtoContract(Name = "killInfo")]
    [Serializable]
    public class killInfo : IExtensible
    {
        private long _officerId;

        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private long _targetOfficerId;

        /// <summary>
        /// Varint size grows with the value: an id of 1000 takes two value bytes, and any negative
        /// id takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "targetOfficerId", DataFormat = DataFormat.TwosComplement)]
        public long targetOfficerId
        {
            get{ return this._targetOfficerId; }
            set{ this._targetOfficerId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
