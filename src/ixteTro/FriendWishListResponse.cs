/*
 * Reply with the result block, the friends' cards and two counters for strength gifts. The
 * counters are optional with default 0, so they are left off when zero. For example, 3 taken with
 * a maximum of 5 leaves 2 more takes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The friends who sent the player strength.
    /// </summary>
    [ProtoContract(Name = "FriendWishListResponse")]
    [Serializable]
    public class FriendWishListResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// Repeated tag 2, filled in place into this readonly list.
        /// </summary>
        private readonly List<FriendCardInfo> _friendCardInfos = new List<FriendCardInfo>();
        [ProtoMember(2, Name = "friendCardInfos", DataFormat = DataFormat.Default)]
        public List<FriendCardInfo> friendCardInfos
        {
            get{ return this._friendCardInfos; }
        }

        /// <summary>
        /// Friends' strength gifts taken today, and how many may be.
        /// </summary>
        private int _takeFriendPhyCount;

        /// <summary>
        /// Absent on the wire when zero, so no takes yet and an unsent count both read as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "takeFriendPhyCount", DataFormat = DataFormat.TwosComplement)]
        public int takeFriendPhyCount
        {
            get{ return this._takeFriendPhyCount; }
            set{ this._takeFriendPhyCount = value; }
        }

        private int _maxTakeFriendPhyCount;

        /// <summary>
        /// Also left out at 0; a maximum of 0 reads the same as one that was never sent.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = "maxTakeFriendPhyCount", DataFormat = DataFormat.TwosComplement)]
        public int maxTakeFriendPhyCount
        {
            get{ return this._maxTakeFriendPhyCount; }
            set{ this._maxTakeFriendPhyCount = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
