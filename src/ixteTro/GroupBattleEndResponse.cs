/*
 * Protobuf-net message carrying one boolean under tag 1; it is marked required, so it is written
 * to the wire even when false.
 */
using System;
using ProtoBuf;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupBattleEndResponse")]
    [Serializable]
    public class GroupBattleEndResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupBattleEndResponse() {}

        
        private bool _isFinish;
        [ProtoMember(1, IsRequired = true, Name=@"isFinish", DataFormat = DataFormat.Default)]
        public bool isFinish
        {
            get { return _isFinish; }
            set { _isFinish = value; }
        }


        #region IExtensible

        /// <summary>
        /// Hands protobuf-net the store for unknown fields, creating it in extensionObject only
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
