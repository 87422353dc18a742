/*
 * Result block shared by many replies: a required int state in tag 1 and an optional msg string in
 * tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// Result part of most replies: state 0 is success, any other state comes with msg to show.
    /// </summary>
    [ProtoContract(Name = "MessageResponse")]
    [Serializable]
    public class MessageResponse : IExtensible
    {
        private int _state;

        [ProtoMember(1, IsRequired = true, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get{ return this._state; }
            set{ this._state = value; }
        }

        /// <summary>
        /// Starts non-null; a msg equal to its default or set to null is left off the wire, so a
        /// decoded reply without tag 2 reads back with the initial value rather than null.
        /// </summary>
        private string _msg = "";

        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = "msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get{ return this._msg; }
            set{ this._msg = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
