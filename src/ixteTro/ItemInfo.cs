using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One dropped item in DropResult.itemInfos; src/ only counts them.
    /// </summary>
    [ProtoContract(Name = "ItemInfo")]
    [Serializable]
    public class ItemInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
