/*
 * Protobuf-net snapshot of one unit in a fight. Officer id, status, position and direction are
 * required and always written. Only targetOfficerId is optional.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// A unit's state as synced with the server; position and direction carry world x and z.
    /// </summary>
    [ProtoContract(Name = "FightInfo")]
    [Serializable]
    public class FightInfo : IExtensible
    {
        private long _officerId;

        /// <summary>
        /// Required long varint, written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private UnitStatus _unitStatus;

        /// <summary>
        /// Sent as the enum's integer value.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "unitStatus", DataFormat = DataFormat.TwosComplement)]
        public UnitStatus unitStatus
        {
            get{ return this._unitStatus; }
            set{ this._unitStatus = value; }
        }

        private Tag _position;

        /// <summary>
        /// Nested Tag message, length-prefixed under field 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        private Tag _direction;

        /// <summary>
        /// A second Tag under field 4, encoded the same way as position.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "direction", DataFormat = DataFormat.Default)]
        public Tag direction
        {
            get{ return this._direction; }
            set{ this._direction = value; }
        }

        /// <summary>
        /// 0 when the unit has no target.
        /// </summary>
        private long _targetOfficerId;

        /// <summary>
        /// Default 0L, so a unit without a target sends no field 5 and reads back 0.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(5, IsRequired = false, Name = "targetOfficerId", DataFormat = DataFormat.TwosComplement)]
        public long targetOfficerId
        {
            get{ return this._targetOfficerId; }
            set{ this._targetOfficerId = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Returns the stored extension object. A new one is created only when createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
