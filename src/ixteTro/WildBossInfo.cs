/*
 * Protobuf-net entry pairing a nested BossInfo with two required ints, posId and state; it is the
 * element type of GroupWildBossListResponse.bosses.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"WildBossInfo")]
    [Serializable]
    public class WildBossInfo : IExtensible
    {
        private IExtension extensionObject;
        public WildBossInfo() {}

        
        /// <summary>
        /// Null until assigned or read; written as a length-delimited BossInfo, whose zero uniqueId
        /// is omitted inside it.
        /// </summary>
        private BossInfo _boss;
        [ProtoMember(1, IsRequired = true, Name=@"boss", DataFormat = DataFormat.Default)]
        public BossInfo boss
        {
            get { return _boss; }
            set { _boss = value; }
        }

        private int _posId;
        [ProtoMember(2, IsRequired = true, Name=@"posId", DataFormat = DataFormat.TwosComplement)]
        public int posId
        {
            get { return _posId; }
            set { _posId = value; }
        }

        private int _state;
        /// <summary>
        /// state is a plain int, not a typed enum, so any int value round-trips unchanged, and a
        /// negative one takes ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
