/*
 * Protobuf-net message for one officer slot in the explore formation, used both by
 * ExploreGetFormationResponse and ExploreSaveFormationRequest. Fields 1 to 3 are required and
 * always written. hpPercent and morale are optional and left off the wire when they equal 0, so a
 * missing value and a real 0 read back the same.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ExploreGeneralUnit")]
    [Serializable]
    public class ExploreGeneralUnit : IExtensible
    {
        private long _officerId;

        /// <summary>
        /// A long sent as a plain varint; it is required, so an id of 0 is still written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private Tag _position;

        /// <summary>
        /// Nested Tag message, written length-prefixed under field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "position", DataFormat = DataFormat.Default)]
        public Tag position
        {
            get{ return this._position; }
            set{ this._position = value; }
        }

        private TeamType _teamType;

        /// <summary>
        /// The enum goes on the wire as its integer value.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "teamType", DataFormat = DataFormat.TwosComplement)]
        public TeamType teamType
        {
            get{ return this._teamType; }
            set{ this._teamType = value; }
        }

        /// <summary>
        /// Remaining HP as a fraction of the total, 0 to 1.
        /// </summary>
        private float _hpPercent;

        /// <summary>
        /// FixedSize writes the float as four raw bytes. For example, 0.5 is sent, but 0 matches
        /// the default and sends nothing.
        /// </summary>
        [DefaultValue(0F)]
        [ProtoMember(4, IsRequired = false, Name = "hpPercent", DataFormat = DataFormat.FixedSize)]
        public float hpPercent
        {
            get{ return this._hpPercent; }
            set{ this._hpPercent = value; }
        }

        private int _morale;

        /// <summary>
        /// A morale of 0 is never written, so the receiver cannot tell 0 from not sent.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = "morale", DataFormat = DataFormat.TwosComplement)]
        public int morale
        {
            get{ return this._morale; }
            set{ this._morale = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
