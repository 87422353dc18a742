/*
 * Request to start a fight on a stage, sent as a stage id and a StageType, both required.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightStartRequest")]
    [Serializable]
    public class FightStartRequest : IExtensible
    {
        private int _stageId;

        /// <summary>
        /// Required, so stageId is written as a varint even when zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "stageId", DataFormat = DataFormat.TwosComplement)]
        public int stageId
        {
            get{ return this._stageId; }
            set{ this._stageId = value; }
        }

        private StageType _stageType;

        [ProtoMember(2, IsRequired = true, Name = "stageType", DataFormat = DataFormat.TwosComplement)]
        public StageType stageType
        {
            get{ return this._stageType; }
            set{ this._stageType = value; }
        }

        /// <summary>
        /// Holds any unknown fields read from the wire until the message is written again.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
