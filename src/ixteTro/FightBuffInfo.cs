/*
 * Protobuf-net record of one buff hit, as the server reports it. It names the target and caster,
 * the value with its type and id, and the resulting HP, morale and speed, plus an optional special
 * talent. Most fields are required and always written. Only specialTalentId and talentTargetId are
 * optional: each is dropped at 0 and reads back as 0 when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One buff hit: officerId casts it on targetOfficerId. Damage comes as a negative buffValue.
    /// </summary>
    [ProtoContract(Name = "FightBuffInfo")]
    [Serializable]
    public class FightBuffInfo : IExtensible
    {
        private long _targetOfficerId;

        /// <summary>
        /// The target takes field 1 and the caster takes field 2, the reverse of the order in
        /// FightEffectInfo.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "targetOfficerId", DataFormat = DataFormat.TwosComplement)]
        public long targetOfficerId
        {
            get{ return this._targetOfficerId; }
            set{ this._targetOfficerId = value; }
        }

        private long _officerId;

        [ProtoMember(2, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private float _buffValue;

        /// <summary>
        /// Four-byte float. A hit of 120 damage is written as -120, because damage is negative.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "buffValue", DataFormat = DataFormat.FixedSize)]
        public float buffValue
        {
            get{ return this._buffValue; }
            set{ this._buffValue = value; }
        }

        private BuffType _buffType;

        /// <summary>
        /// Sent as the enum's integer value.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "buffType", DataFormat = DataFormat.TwosComplement)]
        public BuffType buffType
        {
            get{ return this._buffType; }
            set{ this._buffType = value; }
        }

        private int _buffId;

        /// <summary>
        /// Required, so a buffId of 0 is still written.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "buffId", DataFormat = DataFormat.TwosComplement)]
        public int buffId
        {
            get{ return this._buffId; }
            set{ this._buffId = value; }
        }

        private float _currentHp;

        /// <summary>
        /// Four-byte float, always sent.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = "currentHp", DataFormat = DataFormat.FixedSize)]
        public float currentHp
        {
            get{ return this._currentHp; }
            set{ this._currentHp = value; }
        }

        /// <summary>
        /// The caster's morale after the hit.
        /// </summary>
        private int _currentMorale;

        [ProtoMember(7, IsRequired = true, Name = "currentMorale", DataFormat = DataFormat.TwosComplement)]
        public int currentMorale
        {
            get{ return this._currentMorale; }
            set{ this._currentMorale = value; }
        }

        private int _currentTargetMorale;

        /// <summary>
        /// The target's morale after the hit, the counterpart of currentMorale.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = "currentTargetMorale", DataFormat = DataFormat.TwosComplement)]
        public int currentTargetMorale
        {
            get{ return this._currentTargetMorale; }
            set{ this._currentTargetMorale = value; }
        }

        /// <summary>
        /// 0 when no special talent fired; otherwise it plays on talentTargetId.
        /// </summary>
        private int _specialTalentId;

        /// <summary>
        /// Because the default is 0, a hit without a talent writes no field 9.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = "specialTalentId", DataFormat = DataFormat.TwosComplement)]
        public int specialTalentId
        {
            get{ return this._specialTalentId; }
            set{ this._specialTalentId = value; }
        }

        /// <summary>
        /// The target's speed after the buff.
        /// </summary>
        private float _currentSpeed;

        /// <summary>
        /// Required even though it sits between the two optional talent fields, so it is written on
        /// every hit.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = "currentSpeed", DataFormat = DataFormat.FixedSize)]
        public float currentSpeed
        {
            get{ return this._currentSpeed; }
            set{ this._currentSpeed = value; }
        }

        private long _talentTargetId;

        /// <summary>
        /// Paired with specialTalentId. Its default of 0 means it is omitted, and it reads back as
        /// 0 when no talent target was sent.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(11, IsRequired = false, Name = "talentTargetId", DataFormat = DataFormat.TwosComplement)]
        public long talentTargetId
        {
            get{ return this._talentTargetId; }
            set{ this._talentTargetId = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Extensions are created only on request; protobuf-net uses this to keep fields this class
        /// does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
