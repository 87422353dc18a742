using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One dropped general in DropResult.officerInfos: its item id.
    /// </summary>
    [ProtoContract(Name = "OfficerInfo")]
    [Serializable]
    public class OfficerInfo : IExtensible
    {
        private int _itemId;

        [ProtoMember(1, IsRequired = true, Name = "itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {
            get{ return this._itemId; }
            set{ this._itemId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
