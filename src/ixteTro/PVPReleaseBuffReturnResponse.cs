/*
 * Reports the outcome of a buff release in a PVP fight: an officer id, the buffs applied, the
 * affected officer ids, kill records and an end flag. Fields 1 and 5 are optional with declared
 * defaults, so an officerId of 0 or an isOver of false is left off the wire; the three lists are
 * empty, never null, when nothing was sent for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PVPReleaseBuffReturnResponse")]
    [Serializable]
    public class PVPReleaseBuffReturnResponse : IExtensible
    {
        private long _officerId;

        [DefaultValue(0L)]
        [ProtoMember(1, IsRequired = false, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private readonly List<ReleaseBuffInfo> _releaseBuffInfos = new List<ReleaseBuffInfo>();
        [ProtoMember(2, Name = "releaseBuffInfos", DataFormat = DataFormat.Default)]
        public List<ReleaseBuffInfo> releaseBuffInfos
        {
            get{ return this._releaseBuffInfos; }
        }

        /// <summary>
        /// Repeated longs are written one element per tag, because the attribute does not ask for
        /// packed encoding.
        /// </summary>
        private readonly List<long> _targetOfficerIds = new List<long>();
        [ProtoMember(3, Name = "targetOfficerIds", DataFormat = DataFormat.TwosComplement)]
        public List<long> targetOfficerIds
        {
            get{ return this._targetOfficerIds; }
        }

        private readonly List<killInfo> _killInfos = new List<killInfo>();
        [ProtoMember(4, Name = "killInfos", DataFormat = DataFormat.Default)]
        public List<killInfo> killInfos
        {
            get{ return this._killInfos; }
        }

        /// <summary>
        /// A reader must treat a missing isOver as false; only true is ever written.
        /// </summary>
        private bool _isOver;

        [DefaultValue(false)]
        [ProtoMember(5, IsRequired = false, Name = "isOver", DataFormat = DataFormat.Default)]
        public bool isOver
        {
            get{ return this._isOver; }
            set{ this._isOver = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
