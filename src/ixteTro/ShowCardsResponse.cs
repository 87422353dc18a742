/*
 * Returns a status and a list of OfficerInfo messages, written as one repeated field-2 entry per
 * officer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// Every general the player owns, one OfficerInfo a card.
    /// </summary>
    [ProtoContract(Name = "ShowCardsResponse")]
    [Serializable]
    public class ShowCardsResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// The list is created at construction and exposed without a setter, so it is never null.
        /// Deserialisation appends each officer to it. An empty list writes no field 2, so zero
        /// officers and an absent field read alike.
        /// </summary>
        private readonly List<OfficerInfo> _officerInfos = new List<OfficerInfo>();

        [ProtoMember(2, Name = "officerInfos", DataFormat = DataFormat.Default)]
        public List<OfficerInfo> officerInfos
        {
            get{ return this._officerInfos; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
