/*
 * Reply to ExploreGetFormationRequest: a required status, then every formation slot as repeated
 * ExploreGeneralUnit entries under field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ExploreGetFormationResponse")]
    [Serializable]
    public class ExploreGetFormationResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// Never null because it is created here. Deserialising adds each slot to this instance, so
        /// an empty formation comes back as an empty list.
        /// </summary>
        private readonly List<ExploreGeneralUnit> _generalUnits = new List<ExploreGeneralUnit>();
        [ProtoMember(2, Name = "generalUnits", DataFormat = DataFormat.Default)]
        public List<ExploreGeneralUnit> generalUnits
        {
            get{ return this._generalUnits; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
