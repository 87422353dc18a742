/*
 * Asks about one store as a protobuf message with a single field, number 1.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "StoreCheckStateRequest")]
    [Serializable]
    public class StoreCheckStateRequest : IExtensible
    {
        /// <summary>
        /// The store asked about; the enum travels as its numeric value.
        /// </summary>
        private StoreType _storeType = StoreType.Black;
        /// <summary>
        /// This field is required, so it is always written, even when it still holds the initial
        /// StoreType.Black. A reader that finds no field 1 treats the message as incomplete.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "storeType", DataFormat = DataFormat.TwosComplement)]
        public StoreType storeType
        {
            get{ return this._storeType; }
            set{ this._storeType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
