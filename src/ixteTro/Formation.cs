/*
 * A formation as a list of TeamUnit entries under repeated tag 1. The list is readonly and filled
 * in place, so an empty formation sends no bytes for it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "Formation")]
    [Serializable]
    public class Formation : IExtensible
    {
        private readonly List<TeamUnit> _teamUnits = new List<TeamUnit>();
        [ProtoMember(1, Name = "teamUnits", DataFormat = DataFormat.Default)]
        public List<TeamUnit> teamUnits
        {
            get{ return this._teamUnits; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
