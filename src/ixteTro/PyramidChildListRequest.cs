/*
 * Field-less request; the message itself is the signal, and any unknown fields it carries are kept
 * by the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PyramidChildListRequest")]
    [Serializable]
    public class PyramidChildListRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
