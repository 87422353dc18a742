/*
 * Message listing fight effects and kills, with an isOver flag. Both lists are readonly and filled
 * in place by protobuf-net, so a reader gets empty lists, never null, when nothing is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightSpecialEffectResponse")]
    [Serializable]
    public class FightSpecialEffectResponse : IExtensible
    {
        private readonly List<FightEffectInfo> _fightEffectInfo = new List<FightEffectInfo>();
        [ProtoMember(1, Name = "fightEffectInfo", DataFormat = DataFormat.Default)]
        public List<FightEffectInfo> fightEffectInfo
        {
            get{ return this._fightEffectInfo; }
        }

        private readonly List<killInfo> _killInfos = new List<killInfo>();
        [ProtoMember(2, Name = "killInfos", DataFormat = DataFormat.Default)]
        public List<killInfo> killInfos
        {
            get{ return this._killInfos; }
        }

        private bool _isOver;

        /// <summary>
        /// False is the default and is not written, so only a true isOver puts tag 3 on the wire;
        /// an absent field reads as false.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(3, IsRequired = false, Name = "isOver", DataFormat = DataFormat.Default)]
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
