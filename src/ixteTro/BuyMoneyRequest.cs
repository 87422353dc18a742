/*
 * Defines a protobuf-net message with one required 32-bit count under field 1.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "BuyMoneyRequest")]
    [Serializable]
    public class BuyMoneyRequest : IExtensible
    {
        private int _count;
        /// <summary>
        /// Being required, count is written even at 0. A count of 5 encodes as 0x08 0x05: the key
        /// for field 1 as a varint, then the value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "count", DataFormat = DataFormat.TwosComplement)]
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
