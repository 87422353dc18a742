/*
 * Starts an arena fight against the entry at a given rank; the reply is FightArenaStartResponse.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightArenaStartRequest")]
    [Serializable]
    public class FightArenaStartRequest : IExtensible
    {
        private int _rank;
        /// <summary>
        /// Required, so a rank of 0 is still sent. A negative rank would take ten bytes as a
        /// varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get{ return this._rank; }
            set{ this._rank = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
