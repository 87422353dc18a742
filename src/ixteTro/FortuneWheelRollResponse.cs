/*
 * Reply to a wheel spin: the result block and the drops won, one DropResult per entry in repeated
 * tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FortuneWheelRollResponse")]
    [Serializable]
    public class FortuneWheelRollResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// What the spin won, one drop a slot the wheel stopped on.
        /// </summary>
        private readonly List<DropResult> _dropResults = new List<DropResult>();
        /// <summary>
        /// Decoded drops are appended to this readonly list, so a reply with no drops leaves it
        /// empty, not null; its order follows the order of the entries on the wire.
        /// </summary>
        [ProtoMember(2, Name = "dropResults", DataFormat = DataFormat.Default)]
        public List<DropResult> dropResults
        {
            get{ return this._dropResults; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
