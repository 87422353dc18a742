/*
 * Empty request for the friend wish list; it sends no fields of its own and keeps any unknown
 * ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FriendWishListRequest")]
    [Serializable]
    public class FriendWishListRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
