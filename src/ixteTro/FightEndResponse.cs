/*
 * Protobuf-net message closing a fight. It carries optional drops and stars and a required victory
 * flag. A null dropResults or a star of 0 is left off the wire, while isVictory is always written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightEndResponse")]
    [Serializable]
    public class FightEndResponse : IExtensible
    {
        private DropResult _dropResults = null;

        /// <summary>
        /// A null default means that a fight with no drops writes no field 1, and a missing field
        /// deserialises to null. Check for null before reading it.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = "dropResults", DataFormat = DataFormat.Default)]
        public DropResult dropResults
        {
            get{ return this._dropResults; }
            set{ this._dropResults = value; }
        }

        /// <summary>
        /// Stars earned on a common or elite stage.
        /// </summary>
        private int _star;

        /// <summary>
        /// Optional; 0 stars are not sent and read back as 0, while 3 stars go out as one varint
        /// byte.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get{ return this._star; }
            set{ this._star = value; }
        }

        private bool _isVictory;

        /// <summary>
        /// Required bool, so a loss is sent explicitly as false rather than omitted.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "isVictory", DataFormat = DataFormat.Default)]
        public bool isVictory
        {
            get{ return this._isVictory; }
            set{ this._isVictory = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
