/*
 * Empty request for the friend confirm list; it carries no fields, only the hook that keeps
 * unknown ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FriendConfirmListRequest")]
    [Serializable]
    public class FriendConfirmListRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
