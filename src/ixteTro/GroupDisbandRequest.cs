/*
 * Protobuf-net request with no declared fields, so it serializes to zero bytes unless unknown
 * fields were kept in extensionObject.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupDisbandRequest")]
    [Serializable]
    public class GroupDisbandRequest : IExtensible
    {
        private IExtension extensionObject;
        public GroupDisbandRequest() {}


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
