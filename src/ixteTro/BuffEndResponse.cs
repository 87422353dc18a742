/*
 * Protobuf message listing fight buffs that have ended, one FightBuffInfo per entry, with no
 * status field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "BuffEndResponse")]
    [Serializable]
    public class BuffEndResponse : IExtensible
    {
        /// <summary>
        /// Getter-only list that protobuf-net fills in place; a message with no entries decodes to
        /// an empty list, never null.
        /// </summary>
        private readonly List<FightBuffInfo> _fightBuffInfos = new List<FightBuffInfo>();
        [ProtoMember(1, Name = "fightBuffInfos", DataFormat = DataFormat.Default)]
        public List<FightBuffInfo> fightBuffInfos
        {
            get{ return this._fightBuffInfos; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
