/*
 * One pub draw entry with three required fields, the id, a 64-bit leftTime and a count, all
 * written even when 0.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// id is the WSPubDrawInfo id that PlayerInfo.GetPubInfo looks the entry up by.
    /// </summary>
    [ProtoContract(Name = "PubInfo")]
    [Serializable]
    public class PubInfo : IExtensible
    {
        private int _id;

        [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get{ return this._id; }
            set{ this._id = value; }
        }

        /// <summary>
        /// A long where the other fields are ints; no unit or clock is set by this class, so
        /// readers must agree with the sender on it.
        /// </summary>
        private long _leftTime;

        [ProtoMember(2, IsRequired = true, Name = "leftTime", DataFormat = DataFormat.TwosComplement)]
        public long leftTime
        {
            get{ return this._leftTime; }
            set{ this._leftTime = value; }
        }

        /// <summary>
        /// A count of 0 is still sent and is a real value, not a missing one.
        /// </summary>
        private int _count;

        [ProtoMember(3, IsRequired = true, Name = "count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get{ return this._count; }
            set{ this._count = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
