/*
 * Pairs an int buff id with a 64-bit officer id; both are required and always written, and the
 * class serves as the list element in the release-buff responses.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// officerId is the officer the buff lands on.
    /// </summary>
    [ProtoContract(Name = "ReleaseBuffInfo")]
    [Serializable]
    public class ReleaseBuffInfo : IExtensible
    {
        /// <summary>
        /// An int, unlike the long officerId; a 0 is still written.
        /// </summary>
        private int _buffId;

        [ProtoMember(1, IsRequired = true, Name = "buffId", DataFormat = DataFormat.TwosComplement)]
        public int buffId
        {
            get{ return this._buffId; }
            set{ this._buffId = value; }
        }

        private long _officerId;

        [ProtoMember(2, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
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
