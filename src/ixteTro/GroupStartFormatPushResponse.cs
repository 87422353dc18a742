/*
 * Protobuf-net message carrying a repeated list of GroupFormatUnit and a required countDownTime.
 * It is laid out like GroupBattleItemStartResponse, with the list at tag 1 and the count at tag 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupStartFormatPushResponse")]
    [Serializable]
    public class GroupStartFormatPushResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupStartFormatPushResponse() {}

        
        /// <summary>
        /// Each unit is written as its own length-prefixed entry under tag 1; the list is never
        /// replaced, only filled.
        /// </summary>
        private readonly List<GroupFormatUnit> _units = new List<GroupFormatUnit>();
        [ProtoMember(1, Name=@"units", DataFormat = DataFormat.Default)]
        public List<GroupFormatUnit> units
        {
            get { return _units; }
        }

        private int _countDownTime;
        /// <summary>
        /// Required, so a countDownTime of 0 still appears on the wire.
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
