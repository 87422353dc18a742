/*
 * Protobuf-net message carrying two combo values, one for each side of a fight, under fields 1 and
 * 2.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightComboValueResponse")]
    [Serializable]
    public class FightComboValueResponse : IExtensible
    {
        private int _fightOneselfComboValue;

        /// <summary>
        /// Required, so a combo of 0 is still sent. Small values fit in one varint byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "fightOneselfComboValue", DataFormat = DataFormat.TwosComplement)]
        public int fightOneselfComboValue
        {
            get{ return this._fightOneselfComboValue; }
            set{ this._fightOneselfComboValue = value; }
        }

        private int _fightTargetComboValue;

        /// <summary>
        /// The other side's value, also required and also always written.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "fightTargetComboValue", DataFormat = DataFormat.TwosComplement)]
        public int fightTargetComboValue
        {
            get{ return this._fightTargetComboValue; }
            set{ this._fightTargetComboValue = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
