/*
 * Protobuf message with two required counters for public chat, both written on every encode even
 * at 0.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// Public chat lines sent today against the daily allowance.
    /// </summary>
    [ProtoContract(Name = "ChatCountResponse")]
    [Serializable]
    public class ChatCountResponse : IExtensible
    {
        private int _usedCount;

        [ProtoMember(1, IsRequired = true, Name = "usedCount", DataFormat = DataFormat.TwosComplement)]
        public int usedCount
        {
            get{ return this._usedCount; }
            set{ this._usedCount = value; }
        }

        private int _totalCount;

        /// <summary>
        /// Both counts arrive as the server sent them; the class keeps no remaining count of its
        /// own.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "totalCount", DataFormat = DataFormat.TwosComplement)]
        public int totalCount
        {
            get{ return this._totalCount; }
            set{ this._totalCount = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
