/*
 * A fieldless request with an empty encoded body. Unknown fields a peer adds are kept in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ShowScreenChatsRequest")]
    [Serializable]
    public class ShowScreenChatsRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
