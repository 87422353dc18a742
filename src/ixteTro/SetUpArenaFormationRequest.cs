/*
 * Sends one Formation as required nested field 1. Its layout matches SetUpFormationRequest, so the
 * bytes are identical, and only the message type tells the two apart.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "SetUpArenaFormationRequest")]
    [Serializable]
    public class SetUpArenaFormationRequest : IExtensible
    {
        private Formation _formation;

        [ProtoMember(1, IsRequired = true, Name = "formation", DataFormat = DataFormat.Default)]
        public Formation formation
        {
            get{ return this._formation; }
            set{ this._formation = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
