/*
 * Holds two floats as required protobuf fields 1 and 2, each written as a fixed four-byte value
 * whatever its size. A Tag therefore always costs ten bytes of its own: one tag byte and four
 * value bytes per field.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// A point or heading on the ground plane: y carries world z.
    /// </summary>
    [ProtoContract(Name = "Tag")]
    [Serializable]
    public class Tag : IExtensible
    {
        private float _x;

        /// <summary>
        /// Because the field is required, 0f is still written, so a point at the origin arrives
        /// with both fields present.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "x", DataFormat = DataFormat.FixedSize)]
        public float x
        {
            get{ return this._x; }
            set{ this._x = value; }
        }

        private float _y;

        [ProtoMember(2, IsRequired = true, Name = "y", DataFormat = DataFormat.FixedSize)]
        public float y
        {
            get{ return this._y; }
            set{ this._y = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
