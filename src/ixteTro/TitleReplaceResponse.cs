/*
 * Reports two title ids, oldTitle and replaceTitle, as optional varint fields 1 and 2, with no
 * status field of its own. Any value left at 0 is dropped from the wire, so a message where both
 * are 0 serializes to no bytes at all.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "TitleReplaceResponse")]
    [Serializable]
    public class TitleReplaceResponse : IExtensible
    {
        private int _oldTitle;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "oldTitle", DataFormat = DataFormat.TwosComplement)]
        public int oldTitle
        {
            get{ return this._oldTitle; }
            set{ this._oldTitle = value; }
        }

        private int _replaceTitle;

        /// <summary>
        /// For example, oldTitle 7 with replaceTitle 0 is written as field 1 alone: one tag byte
        /// plus one value byte.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "replaceTitle", DataFormat = DataFormat.TwosComplement)]
        public int replaceTitle
        {
            get{ return this._replaceTitle; }
            set{ this._replaceTitle = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
