/*
 * Sends a movement step made of a direction and a position, both as Tag messages, plus a 64-bit
 * timestamp. All three fields are required, so each is written on every send.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleMoveRequest")]
    [Serializable]
    public class RoleMoveRequest : IExtensible
    {
        private Tag _direction;

        /// <summary>
        /// Direction and position share the Tag type and differ only in field number, 1 and 2.
        /// Swapping the numbers would silently swap their meaning for the receiving side.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "direction", DataFormat = DataFormat.Default)]
        public Tag direction
        {
            get{ return this._direction; }
            set{ this._direction = value; }
        }

        private Tag _position;

        [ProtoMember(2, IsRequired = true, Name = "position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        private long _timestamp;

        [ProtoMember(3, IsRequired = true, Name = "timestamp", DataFormat = DataFormat.TwosComplement)]
        public long timestamp
        {
            get{ return this._timestamp; }
            set{ this._timestamp = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
