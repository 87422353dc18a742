/*
 * Reply to a finished main mission talk: the result block plus an optional DropResult under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "MainMissionTalkFinishResponse")]
    [Serializable]
    public class MainMissionTalkFinishResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// Null when the talk gives no award.
        /// </summary>
        private DropResult _dropResult = null;

        /// <summary>
        /// DefaultValue null and IsRequired false mean a null dropResult is not written, and a
        /// reply without tag 2 leaves it null, so callers must check for null before reading it.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name = "dropResult", DataFormat = DataFormat.Default)]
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
