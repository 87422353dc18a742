/*
 * Response giving a player's mining state and hole id as two required int fields under tags 1 and
 * 2. Both are always written, so a 0 on the wire is an explicit value rather than an absent one.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "MinePlayerStateResponse")]
    [Serializable]
    public class MinePlayerStateResponse : IExtensible
    {
        private int _state;

        [ProtoMember(1, IsRequired = true, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get{ return this._state; }
            set{ this._state = value; }
        }

        /// <summary>
        /// The hole the player is in.
        /// </summary>
        private int _holdeId;

        [ProtoMember(2, IsRequired = true, Name = "holdeId", DataFormat = DataFormat.TwosComplement)]
        public int holdeId
        {
            get{ return this._holdeId; }
            set{ this._holdeId = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// The store for unknown tags is created only when createIfMissing is true, so re-encoding
        /// a decoded message keeps fields this class does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
