/*
 * Protobuf-net contract for one mail entry in EmailListResponse, holding only its read flag;
 * unrecognised fields are kept in an extension object so they survive a round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "EmailInfo")]
    [Serializable]
    public class EmailInfo : IExtensible
    {
        private bool _emailIsRead;

        /// <summary>
        /// Optional with a default of false, so an unread mail writes no field 1, and an absent
        /// field reads back as unread.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(1, IsRequired = false, Name = "emailIsRead", DataFormat = DataFormat.Default)]
        public bool emailIsRead
        {
            get{ return this._emailIsRead; }
            set{ this._emailIsRead = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
