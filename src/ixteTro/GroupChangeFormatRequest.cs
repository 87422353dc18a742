/*
 * Protobuf-net request holding one required GroupFormatUnit under tag 1.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupChangeFormatRequest")]
    [Serializable]
    public class GroupChangeFormatRequest : IExtensible
    {
        private IExtension extensionObject;
        public GroupChangeFormatRequest() {}

        
        private GroupFormatUnit _unit;
        [ProtoMember(1, IsRequired = true, Name=@"unit", DataFormat = DataFormat.Default)]
        public GroupFormatUnit unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        #region IExtensible

        /// <summary>
        /// Uses the same lazy unknown-field storage as the other messages, so nothing is allocated
        /// unless createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
