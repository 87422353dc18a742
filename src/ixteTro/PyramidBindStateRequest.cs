/*
 * Request with no fields: sending it is the whole request, and only unknown fields kept by the
 * extension object can ride along.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PyramidBindStateRequest")]
    [Serializable]
    public class PyramidBindStateRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
