/*
 * Empty protobuf-net request for the saved explore formation; the reply is
 * ExploreGetFormationResponse.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ExploreGetFormationRequest")]
    [Serializable]
    public class ExploreGetFormationRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
