/*
 * Sends the explore formation to be stored as repeated ExploreGeneralUnit entries; the server
 * answers with ExploreSaveFormationResponse.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ExploreSaveFormationRequest")]
    [Serializable]
    public class ExploreSaveFormationRequest : IExtensible
    {
        /// <summary>
        /// Read-only reference, so callers fill it with Add rather than replacing it. An empty list
        /// writes no field 1 at all.
        /// </summary>
        private readonly List<ExploreGeneralUnit> _generalUnits = new List<ExploreGeneralUnit>();
        [ProtoMember(1, Name = "generalUnits", DataFormat = DataFormat.Default)]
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
