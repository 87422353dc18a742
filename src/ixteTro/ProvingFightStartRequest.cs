/*
 * Carries one required int stageId under tag 1, always written even when 0, as the whole request.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ProvingFightStartRequest")]
    [Serializable]
    public class ProvingFightStartRequest : IExtensible
    {
        private int _stageId;
        [ProtoMember(1, IsRequired = true, Name = "stageId", DataFormat = DataFormat.TwosComplement)]
        public int stageId
        {
            get{ return this._stageId; }
            set{ this._stageId = value; }
        }
        /// <summary>
        /// Holds fields with unknown tags so they survive re-encoding.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
