/*
 * Protobuf-net request with no declared fields; it carries no data beyond any stored unknown
 * fields.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupMemberCancelReadyRequest")]
    [Serializable]
    public class GroupMemberCancelReadyRequest : IExtensible
    {
        private IExtension extensionObject;
        public GroupMemberCancelReadyRequest() {}


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
