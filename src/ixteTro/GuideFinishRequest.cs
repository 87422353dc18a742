/*
 * Request that reports one finished guide by its id, sent as required tag 1.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "GuideFinishRequest")]
    [Serializable]
    public class GuideFinishRequest : IExtensible
    {
        private int _guideId;

        /// <summary>
        /// Required, so even a zero guideId is written, as a varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "guideId", DataFormat = DataFormat.TwosComplement)]
        public int guideId
        {
            get{ return this._guideId; }
            set{ this._guideId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
