using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One dropped general in DropResult.officerInfos; src/ only counts them.
    /// </summary>
    [ProtoContract(Name = "OfficerInfo")]
    [Serializable]
    public class OfficerInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
