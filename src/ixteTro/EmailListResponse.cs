/*
 * Reply to EmailListRequest, carrying a required status as field 1 and the mail entries as
 * repeated field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The player's mails (MAIL_ALL), or the new ones (MAIL_RECEIVE).
    /// </summary>
    [ProtoContract(Name = "EmailListResponse")]
    [Serializable]
    public class EmailListResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// Get-only and created up front, so the list is never null. Protobuf-net fills it by
        /// adding to this same instance, and an empty list writes nothing for field 2.
        /// </summary>
        private readonly List<EmailInfo> _emailInfos = new List<EmailInfo>();
        [ProtoMember(2, Name = "emailInfos", DataFormat = DataFormat.Default)]
        public List<EmailInfo> emailInfos
        {
            get{ return this._emailInfos; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Returns the stored extension, creating it only when createIfMissing is true; with false
        /// and nothing stored it gives null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
