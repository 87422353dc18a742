/*
 * Sends one combo skill id to the server in required protobuf field 1. protobuf-net maps the
 * property through its attributes, and unknown fields from a peer are kept in the extension
 * object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ReleaseComboBuffRequest")]
    [Serializable]
    public class ReleaseComboBuffRequest : IExtensible
    {
        private int _comboSkillId;

        [ProtoMember(1, IsRequired = true, Name = "comboSkillId", DataFormat = DataFormat.TwosComplement)]
        public int comboSkillId
        {
            get{ return this._comboSkillId; }
            set{ this._comboSkillId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
