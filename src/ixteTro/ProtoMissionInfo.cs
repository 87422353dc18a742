/*
 * One mission entry inside MissionResponse: its category, id, finished flag and an optional award.
 * Only the category is required; id, isFinish and dropResult are skipped on the wire when they
 * hold 0, false or null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ProtoMissionInfo")]
    [Serializable]
    public class ProtoMissionInfo : IExtensible
    {
        /// <summary>
        /// Required, so the category is always written; a new instance holds 0, which MissionType
        /// does not name, so set it before sending.
        /// </summary>
        private MissionType _type;

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public MissionType type
        {
            get{ return this._type; }
            set{ this._type = value; }
        }

        private int _id;

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get{ return this._id; }
            set{ this._id = value; }
        }

        private bool _isFinish;

        [DefaultValue(false)]
        [ProtoMember(3, IsRequired = false, Name = "isFinish", DataFormat = DataFormat.Default)]
        public bool isFinish
        {
            get{ return this._isFinish; }
            set{ this._isFinish = value; }
        }

        /// <summary>
        /// The award of a finished mission; null when there is none.
        /// </summary>
        private DropResult _dropResult = null;

        /// <summary>
        /// A missing award decodes as null, so readers must check for null before using it.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name = "dropResult", DataFormat = DataFormat.Default)]
        public DropResult dropResult
        {
            get{ return this._dropResult; }
            set{ this._dropResult = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
