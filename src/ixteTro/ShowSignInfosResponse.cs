/*
 * Defines a protobuf-net message with a required nested MessageResponse, an optional curMonth and
 * a repeated list of SignDataInfo submessages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ShowSignInfosResponse")]
    [Serializable]
    public class ShowSignInfosResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private int _curMonth;

        /// <summary>
        /// A curMonth of 0 is omitted because it equals DefaultValue(0), and when the field is
        /// absent the backing field stays at 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "curMonth", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int curMonth
        {
            get{ return this._curMonth; }
            set{ this._curMonth = value; }
        }
        /// <summary>
        /// Read-only and created up front, so deserialization adds each decoded SignDataInfo to
        /// this list in wire order instead of replacing the list. The list is never null.
        /// </summary>
        private readonly List<SignDataInfo> _signDataInfos = new List<SignDataInfo>();
        [ProtoMember(3, Name = "signDataInfos", DataFormat = DataFormat.Default)]
        public List<SignDataInfo> signDataInfos
        {
            get{ return this._signDataInfos; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
