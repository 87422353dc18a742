/*
 * Protobuf-net request with no declared fields, so its encoding is empty apart from any stored
 * unknown fields.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupStartBattleRequest")]
    [Serializable]
    public class GroupStartBattleRequest : IExtensible
    {
        private IExtension extensionObject;
        public GroupStartBattleRequest() {}


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
