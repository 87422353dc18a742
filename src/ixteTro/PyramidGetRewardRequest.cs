/*
 * Requests a pyramid reward by a required int id under tag 1, written even when 0; unknown fields
 * are kept by the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PyramidGetRewardRequest")]
    [Serializable]
    public class PyramidGetRewardRequest : IExtensible
    {
        private int _id;

        [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get{ return this._id; }
            set{ this._id = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
