/*
 * Sends the officer ids of one team as a single repeated protobuf field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "TeamChangeRequest")]
    [Serializable]
    public class TeamChangeRequest : IExtensible
    {
        /// <summary>
        /// The ids of the generals in the battle team, in team order.
        /// </summary>
        private readonly List<long> _officerIds = new List<long>();
        /// <summary>
        /// The field is not packed, so each id is written as its own field-1 entry, and an empty
        /// list writes nothing. Since there is no setter, the deserializer adds into this same
        /// list, and callers fill it with Add.
        /// </summary>
        [ProtoMember(1, Name = "officerIds", DataFormat = DataFormat.TwosComplement)]
        public List<long> officerIds
        {
            get { return _officerIds; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
