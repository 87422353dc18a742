/*
 * A protobuf-net message pairing a timestamp with a list of FightInfo entries. Fields are matched
 * by tag number, so tags 1 and 2 must not change or be reused.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightInfoChangeRequest")]
    [Serializable]
    public class FightInfoChangeRequest : IExtensible
    {
        private long _timestamp;

        /// <summary>
        /// Required, so it is written even when zero; TwosComplement sends a plain varint, where a
        /// negative value costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "timestamp", DataFormat = DataFormat.TwosComplement)]
        public long timestamp
        {
            get{ return this._timestamp; }
            set{ this._timestamp = value; }
        }

        /// <summary>
        /// Readonly and filled in place: protobuf-net appends decoded items to this list, and an
        /// empty list puts nothing on the wire.
        /// </summary>
        private readonly List<FightInfo> _fightInfos = new List<FightInfo>();
        [ProtoMember(2, Name = "fightInfos", DataFormat = DataFormat.Default)]
        public List<FightInfo> fightInfos
        {
            get{ return this._fightInfos; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
