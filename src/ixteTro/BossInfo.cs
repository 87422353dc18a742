/*
 * Protobuf-net message holding two integers; GroupInfo and WildBossInfo both nest it under their
 * boss field, so changing its tags changes both.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"BossInfo")]
    [Serializable]
    public class BossInfo : IExtensible
    {
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so they survive
        /// a read-then-write round trip; it stays null until GetExtensionObject fills it.
        /// </summary>
        private IExtension extensionObject;
        public BossInfo() {}

        
        private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _uniqueId;
        /// <summary>
        /// IsRequired is false and the default is 0, so a uniqueId of 0 is left out on write and an
        /// absent tag 2 reads back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"uniqueId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int uniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
