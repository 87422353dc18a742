/*
 * Reply listing pyramid children and rewards after a required status message; both lists are
 * repeated fields that decode empty when none were sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PyramidChildListResponse")]
    [Serializable]
    public class PyramidChildListResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        /// <summary>
        /// childs and rewards are separate lists under tags 2 and 3; nothing here links an entry in
        /// one to an entry in the other by position, so a reader should not pair them by index.
        /// </summary>
        private readonly List<PyramidChildInfo> _childs = new List<PyramidChildInfo>();
        [ProtoMember(2, Name = "childs", DataFormat = DataFormat.Default)]
        public List<PyramidChildInfo> childs
        {
            get{ return this._childs; }
        }

        private readonly List<RewardInfo> _rewards = new List<RewardInfo>();
        [ProtoMember(3, Name = "rewards", DataFormat = DataFormat.Default)]
        public List<RewardInfo> rewards
        {
            get{ return this._rewards; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
