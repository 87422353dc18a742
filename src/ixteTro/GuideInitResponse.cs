/*
 * Reply with the result block and a list of guide ids under repeated tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The guides the player has finished.
    /// </summary>
    [ProtoContract(Name = "GuideInitResponse")]
    [Serializable]
    public class GuideInitResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// Not packed: each id is written with its own tag 2 as a varint, and decoding appends them
        /// to this readonly list, so an empty list means no ids were sent.
        /// </summary>
        private readonly List<int> _guideIds = new List<int>();
        [ProtoMember(2, Name = "guideIds", DataFormat = DataFormat.TwosComplement)]
        public List<int> guideIds
        {
            get{ return this._guideIds; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
