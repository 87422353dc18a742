/*
 * Response that lists mission entries under repeated tag 1, one ProtoMissionInfo each.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "MissionResponse")]
    [Serializable]
    public class MissionResponse : IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the list is never null: an empty response gives an
        /// empty list, and protobuf-net appends decoded items to it instead of replacing it.
        /// </summary>
        private readonly List<ProtoMissionInfo> _missionInfos = new List<ProtoMissionInfo>();
        [ProtoMember(1, Name = "missionInfos", DataFormat = DataFormat.Default)]
        public List<ProtoMissionInfo> missionInfos
        {
            get{ return this._missionInfos; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
