/*
 * Server's reply with the daily missions: a required status and a repeated list of mission
 * entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The day's daily missions.
    /// </summary>
    [ProtoContract(Name = "DailyMissionResponse")]
    [Serializable]
    public class DailyMissionResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        /// <summary>
        /// Written on every encode because IsRequired is set.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// Getter-only list filled in place while decoding; entries keep the order they arrive in,
        /// and none gives an empty list.
        /// </summary>
        private readonly List<ProtoMissionInfo> _missionInfos = new List<ProtoMissionInfo>();
        [ProtoMember(2, Name = "missionInfos", DataFormat = DataFormat.Default)]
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
