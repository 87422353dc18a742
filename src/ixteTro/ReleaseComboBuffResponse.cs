/*
 * Reports the result of releasing a combo buff: a status in messageResponse, the skill id sent
 * back, three repeated lists of buff records, target officer ids and kill records, and an isOver
 * flag. protobuf-net fills each list by appending to the instance created at construction, so
 * callers read these lists and never replace them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ReleaseComboBuffResponse")]
    [Serializable]
    public class ReleaseComboBuffResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private int _comboSkillId;

        /// <summary>
        /// Optional with default 0, so a skill id of 0 is not written, and a reader cannot tell an
        /// explicit 0 from an absent field.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "comboSkillId", DataFormat = DataFormat.TwosComplement)]
        public int comboSkillId
        {
            get{ return this._comboSkillId; }
            set{ this._comboSkillId = value; }
        }

        /// <summary>
        /// This list has no setter, so it exists from construction and is never null. An empty list
        /// writes nothing on the wire.
        /// </summary>
        private readonly List<ReleaseBuffInfo> _releaseBuffInfos = new List<ReleaseBuffInfo>();
        [ProtoMember(3, Name = "releaseBuffInfos", DataFormat = DataFormat.Default)]
        public List<ReleaseBuffInfo> releaseBuffInfos
        {
            get{ return this._releaseBuffInfos; }
        }

        private readonly List<long> _targetOfficerIds = new List<long>();
        /// <summary>
        /// Ids are written as plain varints, so any negative id takes ten bytes.
        /// </summary>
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

        private bool _isOver;

        [DefaultValue(false)]
        [ProtoMember(6, IsRequired = false, Name = "isOver", DataFormat = DataFormat.Default)]
        public bool isOver
        {
            get{ return this._isOver; }
            set{ this._isOver = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
