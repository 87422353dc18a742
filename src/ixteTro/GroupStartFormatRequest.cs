/*
 * Protobuf-net request with no declared fields; it serializes to nothing unless unknown fields
 * were kept.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupStartFormatRequest")]
    [Serializable]
    public class GroupStartFormatRequest : IExtensible
    {
        private IExtension extensionObject;
        public GroupStartFormatRequest() {}



        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
