/*
 * Protobuf-net message carrying a repeated list of GroupBattleRollInfo entries and a required
 * countDownTime.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupBattleItemStartResponse")]
    [Serializable]
    public class GroupBattleItemStartResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupBattleItemStartResponse() {}

        
        /// <summary>
        /// The list is created with the object and has no setter, so decoded entries are added to
        /// this instance. An empty list writes nothing for tag 1 and reads back as an empty list
        /// rather than null.
        /// </summary>
        private readonly List<GroupBattleRollInfo> _rollInfos = new List<GroupBattleRollInfo>();
        [ProtoMember(1, Name=@"rollInfos", DataFormat = DataFormat.Default)]
        public List<GroupBattleRollInfo> rollInfos
        {
            get { return _rollInfos; }
        }

        private int _countDownTime;
        /// <summary>
        /// Required, so a countDownTime of 0 is still written.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"countDownTime", DataFormat = DataFormat.TwosComplement)]
        public int countDownTime
        {
            get { return _countDownTime; }
            set { _countDownTime = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
