/*
 * Carries one unit's battle action from the server as a protobuf message: the acting officer, the
 * skill used, the buffs released, the officers targeted, the kills caused and whether the fight
 * ended. protobuf-net maps each property to its field number, and the list fields are read-only
 * and filled in place while decoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "AIActionResponse")]
    [Serializable]
    public class AIActionResponse : IExtensible
    {
        private long _officerId;

        /// <summary>
        /// Field 1 must be present; TwosComplement writes it as a plain varint, so a negative id
        /// takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        /// <summary>
        /// 0 when the unit acts without a skill.
        /// </summary>
        private int _skillId;

        /// <summary>
        /// With this default, protobuf-net leaves skillId off the wire when it is 0 and leaves it 0
        /// when the field is absent.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "skillId", DataFormat = DataFormat.TwosComplement)]
        public int skillId
        {
            get{ return this._skillId; }
            set{ this._skillId = value; }
        }

        private readonly List<ReleaseBuffInfo> _releaseBuffInfos = new List<ReleaseBuffInfo>();
        [ProtoMember(3, Name = "releaseBuffInfos", DataFormat = DataFormat.Default)]
        public List<ReleaseBuffInfo> releaseBuffInfos
        {
            get{ return this._releaseBuffInfos; }
        }

        /// <summary>
        /// Repeated field 4, one entry per targeted officer; the list starts empty, so a message
        /// with no targets reads as an empty list rather than null.
        /// </summary>
        private readonly List<long> _targetOfficerIds = new List<long>();
        [ProtoMember(4, Name = "targetOfficerIds", DataFormat = DataFormat.TwosComplement)]
        public List<long> targetOfficerIds
        {
            get{ return this._targetOfficerIds; }
        }

        private readonly List<killInfo> _killInfos = new List<killInfo>();
        [ProtoMember(5, Name = "killInfos", DataFormat = DataFormat.Default)]
        public List<killInfo> killInfos
        {
            get{ return this._killInfos; }
        }

        /// <summary>
        /// True when this action decided the fight.
        /// </summary>
        private bool _isOver;

        [DefaultValue(false)]
        [ProtoMember(6, IsRequired = false, Name = "isOver", DataFormat = DataFormat.Default)]
        public bool isOver
        {
            get{ return this._isOver; }
            set{ this._isOver = value; }
        }

        /// <summary>
        /// Holds fields with numbers this class does not declare, so they are kept through a decode
        /// and re-encode; created only when asked with createIfMissing.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
