/*
 * Returns a status, a repeated list of PubInfo entries and a single string of item ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// itemIds is a ';'-separated list of item ids; it reads back as "" when absent.
    /// </summary>
    [ProtoContract(Name = "ShowPubResponse")]
    [Serializable]
    public class ShowPubResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// The list is never null, since it is created at construction and has no setter.
        /// Deserialisation appends entries to it, and an empty list writes no field 2.
        /// </summary>
        private readonly List<PubInfo> _pubInfos = new List<PubInfo>();
        [ProtoMember(2, Name = "pubInfos", DataFormat = DataFormat.Default)]
        public List<PubInfo> pubInfos
        {
            get{ return this._pubInfos; }
        }

        /// <summary>
        /// The initialiser matches DefaultValue, so a new message and a decoded one without field 3
        /// hold the same value, and that value is not written when serialising. A string such as
        /// "12;34" splits on ';' into the ids "12" and "34".
        /// </summary>
        private string _itemIds = "";

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "itemIds", DataFormat = DataFormat.Default)]
        public string itemIds
        {
            get{ return this._itemIds; }
            set{ this._itemIds = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
