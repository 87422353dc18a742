/*
 * Declares no fields of its own; any fields in a received message are kept in the extension object
 * and written back unchanged if the message is serialized again.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "SignDataInfo")]
    [Serializable]
    public class SignDataInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
