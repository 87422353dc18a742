/*
 * Protobuf-net message with one required GroupFormatUnit under tag 1, laid out on the wire exactly
 * like GroupChangeFormatRequest.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupChangeFormatPushResponse")]
    [Serializable]
    public class GroupChangeFormatPushResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupChangeFormatPushResponse() {}

        
        /// <summary>
        /// Null until assigned or read; it is written as a length-prefixed submessage.
        /// </summary>
        private GroupFormatUnit _unit;
        [ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = DataFormat.Default)]
        public GroupFormatUnit unit
        {
            get { return _unit; }
            set { _unit = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
