using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One dropped equipment in DropResult.equipInfos; src/ only counts them.
    /// </summary>
    [ProtoContract(Name = "EquipInfo")]
    [Serializable]
    public class EquipInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
