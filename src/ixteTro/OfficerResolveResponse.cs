/*
 * Result of an officer resolve step: a required status message plus two optional ints. Both ints
 * default to 0 and are omitted from the wire when 0, so a reply may carry nothing but
 * messageResponse.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// roleIconCode is the new model's OfficerQualityLevel as a number.
    /// </summary>
    [ProtoContract(Name = "OfficerResolveResponse")]
    [Serializable]
    public class OfficerResolveResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private int _roleIcon;

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "roleIcon", DataFormat = DataFormat.TwosComplement)]
        public int roleIcon
        {
            get{ return this._roleIcon; }
            set{ this._roleIcon = value; }
        }

        /// <summary>
        /// Holds an OfficerQualityLevel as a plain int, so casting it back is up to the reader; 0
        /// is both the default and what arrives when the field is absent.
        /// </summary>
        private int _roleIconCode;

        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "roleIconCode", DataFormat = DataFormat.TwosComplement)]
        public int roleIconCode
        {
            get{ return this._roleIconCode; }
            set{ this._roleIconCode = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
