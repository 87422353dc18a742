/*
 * One row of the fortune wheel rank list: rank order, the role's card info, points and the reward
 * drop id, all required. FortuneWheelRankResponse carries these rows in roleList.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FortuneWheelRankInfo")]
    [Serializable]
    public class FortuneWheelRankInfo : IExtensible
    {
        private int _order;

        [ProtoMember(1, IsRequired = true, Name = "order", DataFormat = DataFormat.TwosComplement)]
        public int order
        {
            get{ return this._order; }
            set{ this._order = value; }
        }

        private RoleCardInfo _roleInfo;

        [ProtoMember(2, IsRequired = true, Name = "roleInfo", DataFormat = DataFormat.Default)]
        public RoleCardInfo roleInfo
        {
            get{ return this._roleInfo; }
            set{ this._roleInfo = value; }
        }

        private int _point;

        /// <summary>
        /// Required: a zero point total is still written, unlike the optional fields with defaults
        /// elsewhere.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "point", DataFormat = DataFormat.TwosComplement)]
        public int point
        {
            get{ return this._point; }
            set{ this._point = value; }
        }

        /// <summary>
        /// Drop table id of the reward for this rank.
        /// </summary>
        private int _dropId;

        /// <summary>
        /// Sent on every row since it is required, so a rank and its reward always travel together
        /// in one message.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "dropId", DataFormat = DataFormat.TwosComplement)]
        public int dropId
        {
            get{ return this._dropId; }
            set{ this._dropId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
