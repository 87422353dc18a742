/*
 * An item id with a count, both required varint ints under tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One dropped item in DropResult.itemInfos; an item id and its count.
    /// </summary>
    [ProtoContract(Name = "ItemInfo")]
    [Serializable]
    public class ItemInfo : IExtensible
    {
        private int _itemId;

        [ProtoMember(1, IsRequired = true, Name = "itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {
            get{ return this._itemId; }
            set{ this._itemId = value; }
        }

        private int _count;

        /// <summary>
        /// Required, so a count of 0 is still written; as an int it can't exceed int.MaxValue, and
        /// a negative count would take ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get{ return this._count; }
            set{ this._count = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
