/*
 * Returns a list of FightInfo entries together with an optional 64-bit timestamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PVPFightInfoReturnResponse")]
    [Serializable]
    public class PVPFightInfoReturnResponse : IExtensible
    {
        /// <summary>
        /// Starts empty and is filled in wire order.
        /// </summary>
        private readonly List<FightInfo> _fightInfos = new List<FightInfo>();
        [ProtoMember(1, Name = "fightInfos", DataFormat = DataFormat.Default)]
        public List<FightInfo> fightInfos
        {
            get{ return this._fightInfos; }
        }

        /// <summary>
        /// Declared default 0L, so a timestamp of 0 is not written and a reply without one decodes
        /// as 0; nothing here sets its unit.
        /// </summary>
        private long _timestamp;

        [DefaultValue(0L)]
        [ProtoMember(2, IsRequired = false, Name = "timestamp", DataFormat = DataFormat.TwosComplement)]
        public long timestamp
        {
            get{ return this._timestamp; }
            set{ this._timestamp = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
