/*
 * Protobuf-net message carrying two repeated FightUnit lists, fightUnits and targetFightUnits, and
 * an optional timeLimit.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupStartBattlePushResponse")]
    [Serializable]
    public class GroupStartBattlePushResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupStartBattlePushResponse() {}

        
        private readonly List<FightUnit> _fightUnits = new List<FightUnit>();
        [ProtoMember(1, Name=@"fightUnits", DataFormat = DataFormat.Default)]
        public List<FightUnit> fightUnits
        {
            get { return _fightUnits; }
        }

        /// <summary>
        /// Both lists hold FightUnit but use tags 1 and 2, so only the tag decides which list an
        /// entry lands in. Neither list has a setter; both start empty, never null.
        /// </summary>
        private readonly List<FightUnit> _targetFightUnits = new List<FightUnit>();
        [ProtoMember(2, Name=@"targetFightUnits", DataFormat = DataFormat.Default)]
        public List<FightUnit> targetFightUnits
        {
            get { return _targetFightUnits; }
        }

        private int _timeLimit;
        /// <summary>
        /// Optional with a default of 0: a timeLimit of 0 is not written and a missing tag 3 reads
        /// back as 0, so a receiver cannot tell the two cases apart.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"timeLimit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int timeLimit
        {
            get { return _timeLimit; }
            set { _timeLimit = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
