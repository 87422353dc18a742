/*
 * Empty request for the friend list; only the extension member is present, to keep unknown fields.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FriendListRequest")]
    [Serializable]
    public class FriendListRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
