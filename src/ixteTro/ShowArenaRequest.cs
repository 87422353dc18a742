/*
 * A request with no fields. Its body is empty, and unknown fields a peer sends are kept in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ShowArenaRequest")]
    [Serializable]
    public class ShowArenaRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
