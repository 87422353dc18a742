/*
 * Server's reply with the online-time activity as a protobuf message: a required status, whether
 * it is open, when it ends and which award is current. The three optional fields are omitted on
 * the wire at their defaults and read back as those defaults when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ActivityOnlineResponse")]
    [Serializable]
    public class ActivityOnlineResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private bool _isOpen;

        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = "isOpen", DataFormat = DataFormat.Default)]
        public bool isOpen
        {
            get{ return this._isOpen; }
            set{ this._isOpen = value; }
        }

        /// <summary>
        /// End of the online activity, milliseconds since 1970.
        /// </summary>
        private long _endTime;

        /// <summary>
        /// 0L keeps an unset end time off the wire; decoding an absent field gives 0, the 1970
        /// epoch itself.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(3, IsRequired = false, Name = "endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime
        {
            get{ return this._endTime; }
            set{ this._endTime = value; }
        }

        private int _curId;

        /// <summary>
        /// TwosComplement encodes a plain varint, so a negative id would take ten bytes; 0 is not
        /// sent.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = "curId", DataFormat = DataFormat.TwosComplement)]
        public int curId
        {
            get{ return this._curId; }
            set{ this._curId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
