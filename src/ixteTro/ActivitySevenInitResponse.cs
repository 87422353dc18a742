/*
 * Server's reply with the seven-day activity state as a protobuf message: a required status plus
 * two optional values left off the wire at their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The seven-day activity: whether it is on and how many day awards wait to be taken.
    /// </summary>
    [ProtoContract(Name = "ActivitySevenInitResponse")]
    [Serializable]
    public class ActivitySevenInitResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private bool _isOpen;

        /// <summary>
        /// false is never written, so a closed activity arrives as an absent field.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = "isOpen", DataFormat = DataFormat.Default)]
        public bool isOpen
        {
            get{ return this._isOpen; }
            set{ this._isOpen = value; }
        }

        private int _awardCount;

        /// <summary>
        /// 0 is omitted too; a reply with no awards waiting and one without field 3 both decode to
        /// 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "awardCount", DataFormat = DataFormat.TwosComplement)]
        public int awardCount
        {
            get{ return this._awardCount; }
            set{ this._awardCount = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
