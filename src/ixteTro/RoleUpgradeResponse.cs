/*
 * Reports a role upgrade as a level and an added strength. Both are optional ints with default 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RoleUpgradeResponse")]
    [Serializable]
    public class RoleUpgradeResponse : IExtensible
    {
        private int _level;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get{ return this._level; }
            set{ this._level = value; }
        }

        private int _addStrength;

        /// <summary>
        /// Because 0 is the default, a zero value is not written. A message holding neither field
        /// therefore serialises to an empty body, which decodes as level 0 and addStrength 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "addStrength", DataFormat = DataFormat.TwosComplement)]
        public int addStrength
        {
            get{ return this._addStrength; }
            set{ this._addStrength = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
