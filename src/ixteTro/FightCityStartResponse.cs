/*
 * Reply to FightCityStartRequest. It carries a required status, an optional time limit, and the
 * units of both sides as two repeated FightUnit lists. The field layout matches
 * ExploreStartResponse, so the same reading code fits both replies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightCityStartResponse")]
    [Serializable]
    public class FightCityStartResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// Battle length in seconds.
        /// </summary>
        private int _timeLimit;

        /// <summary>
        /// A value of 0 equals the default and is left off the wire, so a missing limit reads as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "timeLimit", DataFormat = DataFormat.TwosComplement)]
        public int timeLimit
        {
            get{ return this._timeLimit; }
            set{ this._timeLimit = value; }
        }

        /// <summary>
        /// Never null. Decoded units are appended to this instance, and an empty list sends no
        /// field 3.
        /// </summary>
        private readonly List<FightUnit> _fightUnits = new List<FightUnit>();
        [ProtoMember(3, Name = "fightUnits", DataFormat = DataFormat.Default)]
        public List<FightUnit> fightUnits
        {
            get{ return this._fightUnits; }
        }

        /// <summary>
        /// Field 4, separate from fightUnits. It stays an empty list when the reply has no target
        /// units.
        /// </summary>
        private readonly List<FightUnit> _targetFightUnits = new List<FightUnit>();
        [ProtoMember(4, Name = "targetFightUnits", DataFormat = DataFormat.Default)]
        public List<FightUnit> targetFightUnits
        {
            get{ return this._targetFightUnits; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
