/*
 * Protobuf-net message carrying a repeated list of WildBossInfo entries and a required int named
 * operate.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupWildBossListResponse")]
    [Serializable]
    public class GroupWildBossListResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupWildBossListResponse() {}

        
        /// <summary>
        /// A getter-only list created with the object; entries decoded from tag 1 are appended here
        /// in wire order.
        /// </summary>
        private readonly List<WildBossInfo> _bosses = new List<WildBossInfo>();
        [ProtoMember(1, Name=@"bosses", DataFormat = DataFormat.Default)]
        public List<WildBossInfo> bosses
        {
            get { return _bosses; }
        }

        private int _operate;
        /// <summary>
        /// This class gives operate's values no meaning and writes it as a varint even when it is
        /// 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"operate", DataFormat = DataFormat.TwosComplement)]
        public int operate
        {
            get { return _operate; }
            set { _operate = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
