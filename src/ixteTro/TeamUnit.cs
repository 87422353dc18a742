/*
 * Places one officer: its id, a Tag position nested as a sub-message, and a TeamType. All three
 * are required protobuf fields, numbered 1 to 3, so each is written even when it holds its zero
 * value.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "TeamUnit")]
    [Serializable]
    public class TeamUnit : IExtensible
    {
        private long _officerId;

        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        /// <summary>
        /// Starts null until a Tag is assigned. After deserializing, it holds the nested message's
        /// x and y.
        /// </summary>
        private Tag _position;

        [ProtoMember(2, IsRequired = true, Name = "position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        /// <summary>
        /// Left unset, it holds 0 and is sent as 0, because the enum travels as its numeric value.
        /// </summary>
        private TeamType _teamType;

        [ProtoMember(3, IsRequired = true, Name = "teamType", DataFormat = DataFormat.TwosComplement)]
        public TeamType teamType
        {
            get{ return this._teamType; }
            set{ this._teamType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
