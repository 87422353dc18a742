using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ProtoMissionInfo")]
    [Serializable]
    public class ProtoMissionInfo : IExtensible
    {
        private MissionType _type;

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public MissionType type
        {
            get{ return this._type; }
            set{ this._type = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
