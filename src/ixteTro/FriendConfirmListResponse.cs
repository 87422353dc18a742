/*
 * Reply with the result block and the list of FriendCardInfo entries under repeated tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The players asking to be the player's friends.
    /// </summary>
    [ProtoContract(Name = "FriendConfirmListResponse")]
    [Serializable]
    public class FriendConfirmListResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// One tag-2 entry per card; the list is readonly and decoded in place, so it is empty
        /// rather than null when no cards arrive, and callers must add instead of assigning.
        /// </summary>
        private readonly List<FriendCardInfo> _friendCardInfos = new List<FriendCardInfo>();
        [ProtoMember(2, Name = "friendCardInfos", DataFormat = DataFormat.Default)]
        public List<FriendCardInfo> friendCardInfos
        {
            get{ return this._friendCardInfos; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
