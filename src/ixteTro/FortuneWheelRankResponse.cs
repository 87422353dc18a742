/*
 * Reply with the fortune wheel rank rows, the reward time and the player's own rank. Only roleList
 * is filled in place as a list; the other two are optional and left out when zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FortuneWheelRankResponse")]
    [Serializable]
    public class FortuneWheelRankResponse : IExtensible
    {
        private readonly List<FortuneWheelRankInfo> _roleList = new List<FortuneWheelRankInfo>();
        [ProtoMember(1, Name = "roleList", DataFormat = DataFormat.Default)]
        public List<FortuneWheelRankInfo> roleList
        {
            get{ return this._roleList; }
        }

        /// <summary>
        /// When the rewards are given out, milliseconds since 1970.
        /// </summary>
        private long _timeOfReward;

        /// <summary>
        /// Left off when 0L and read back as 0L when absent, so a reader can't tell zero from
        /// unsent.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(2, IsRequired = false, Name = "timeOfReward", DataFormat = DataFormat.TwosComplement)]
        public long timeOfReward
        {
            get{ return this._timeOfReward; }
            set{ this._timeOfReward = value; }
        }

        /// <summary>
        /// This player's own rank.
        /// </summary>
        private int _roleOrder;

        /// <summary>
        /// Zero is the default and is never written, so a rank of 0 and a missing rank look the
        /// same to the reader.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "roleOrder", DataFormat = DataFormat.TwosComplement)]
        public int roleOrder
        {
            get{ return this._roleOrder; }
            set{ this._roleOrder = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
