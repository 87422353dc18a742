/*
 * Pairs a reward id with a use count as a nested protobuf message. Both fields are required, so
 * each is written even when it is zero.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "RewardInfo")]
    [Serializable]
    public class RewardInfo : IExtensible
    {
        private int _id;

        [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get{ return this._id; }
            set{ this._id = value; }
        }

        private int _useCount;

        /// <summary>
        /// The count uses plain varint encoding. For example, 5 takes one byte, while a negative
        /// count is sign-extended and takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "useCount", DataFormat = DataFormat.TwosComplement)]
        public int useCount
        {
            get{ return this._useCount; }
            set{ this._useCount = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
