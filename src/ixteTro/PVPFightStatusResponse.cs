/*
 * Declares no fields, so an encoded instance is empty apart from any unknown fields kept in its
 * extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PVPFightStatusResponse")]
    [Serializable]
    public class PVPFightStatusResponse : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
