/*
 * Gathers arena state into one reply: a required status block at tag 1, rankOrder and
 * maxRankOrder, two long time values, attackCount and maxAttackCount, two costs, a repeated
 * ArenaPlayerInfo list and buyArenaCount. Every field after tag 1 except the list is optional with
 * a default of 0. Zeros are left off the wire, and absent fields read back as 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowArenaResponse")]
    public class ShowArenaResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net uses this parameterless constructor to create the instance before it fills
        /// in the fields.
        /// </summary>
        public ShowArenaResponse()
        {
        }
        
        private ixteTro.MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ixteTro.MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _rankOrder;
        /// <summary>
        /// Because 0 is both the default and the value assumed when the field is absent, a
        /// rankOrder of 0 cannot be told apart from a reply that left tag 2 out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rankOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int rankOrder
        {
            get { return _rankOrder; }
            set { _rankOrder = value; }
        }
        private int _maxRankOrder;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxRankOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int maxRankOrder
        {
            get { return _maxRankOrder; }
            set { _maxRankOrder = value; }
        }
        private long _nextAwardTime;
        /// <summary>
        /// The default is written as 0L to match the long property. A nextAwardTime of 0 is skipped
        /// on write, and an absent tag 4 decodes as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nextAwardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public long nextAwardTime
        {
            get { return _nextAwardTime; }
            set { _nextAwardTime = value; }
        }
        private int _attackCount;
        /// <summary>
        /// attackCount and maxAttackCount, at tags 5 and 6, are independent fields. Nothing here
        /// keeps attackCount within maxAttackCount.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attackCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int attackCount
        {
            get { return _attackCount; }
            set { _attackCount = value; }
        }
        private int _maxAttackCount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxAttackCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int maxAttackCount
        {
            get { return _maxAttackCount; }
            set { _maxAttackCount = value; }
        }
        private long _nextAttackTime;
        /// <summary>
        /// Like nextAwardTime, this is a 64-bit varint with default 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nextAttackTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0L)]
        public long nextAttackTime
        {
            get { return _nextAttackTime; }
            set { _nextAttackTime = value; }
        }
        private int _addAttackCountCost;
        /// <summary>
        /// The two cost fields at tags 8 and 9 are plain ints defaulting to 0. A cost of 0 is
        /// absent on the wire and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"addAttackCountCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int addAttackCountCost
        {
            get { return _addAttackCountCost; }
            set { _addAttackCountCost = value; }
        }
        private int _cleanAttackTimeCost;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"cleanAttackTimeCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int cleanAttackTimeCost
        {
            get { return _cleanAttackTimeCost; }
            set { _cleanAttackTimeCost = value; }
        }
        private readonly global::System.Collections.Generic.List<ixteTro.ArenaPlayerInfo> _arenaPlayerInfos = new global::System.Collections.Generic.List<ixteTro.ArenaPlayerInfo>();
        /// <summary>
        /// Repeated tag 10 with no setter. Decoding appends to this list, and an empty list leaves
        /// no trace in the encoded bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name=@"arenaPlayerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ixteTro.ArenaPlayerInfo> arenaPlayerInfos
        {
            get { return _arenaPlayerInfos; }
        }
  
        private int _buyArenaCount;
        /// <summary>
        /// This field shares its name and default with buyArenaCount in ArenaBuyCountResponse, but
        /// it sits at tag 11 here versus tag 2 there. The two contracts are encoded independently.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"buyArenaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int buyArenaCount
        {
            get { return _buyArenaCount; }
            set { _buyArenaCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
