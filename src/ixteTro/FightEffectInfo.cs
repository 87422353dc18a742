/*
 * Protobuf-net record of one effect from a unit. It gives the acting officer, an EffectType of
 * army or ambush, and the HP change as a four-byte float. All three fields are required.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightEffectInfo")]
    [Serializable]
    public class FightEffectInfo : IExtensible
    {
        private long _officerId;

        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private EffectType _effectType;

        /// <summary>
        /// Written as the enum's number: 1 for armyEffect, 2 for ambushEffect.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "effectType", DataFormat = DataFormat.TwosComplement)]
        public EffectType effectType
        {
            get{ return this._effectType; }
            set{ this._effectType = value; }
        }

        /// <summary>
        /// Applied to the unit's target; negative is damage.
        /// </summary>
        private float _changeHp;

        /// <summary>
        /// FixedSize float; for example, 250 damage arrives as -250.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "changeHp", DataFormat = DataFormat.FixedSize)]
        public float changeHp
        {
            get{ return this._changeHp; }
            set{ this._changeHp = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
