/*
 * Carries four integer values as protobuf fields 1 to 4: curScore, preScore, straightWinScore and
 * experienceValue. None of them is required, and each defaults to 0, so a value of 0 is left off
 * the wire and reads back as 0. A reader therefore cannot tell a sent 0 from a field the sender
 * never set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "SkyLadderBattleResultResponse")]
    [Serializable]
    public class SkyLadderBattleResultResponse : IExtensible
    {
        private int _curScore;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "curScore", DataFormat = DataFormat.TwosComplement)]
        public int curScore
        {
            get{ return this._curScore; }
            set{ this._curScore = value; }
        }

        private int _preScore;

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "preScore", DataFormat = DataFormat.TwosComplement)]
        public int preScore
        {
            get{ return this._preScore; }
            set{ this._preScore = value; }
        }

        private int _straightWinScore;

        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "straightWinScore", DataFormat = DataFormat.TwosComplement)]
        public int straightWinScore
        {
            get{ return this._straightWinScore; }
            set{ this._straightWinScore = value; }
        }

        private int _experienceValue;

        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = "experienceValue", DataFormat = DataFormat.TwosComplement)]
        public int experienceValue
        {
            get{ return this._experienceValue; }
            set{ this._experienceValue = value; }
        }

        /// <summary>
        /// Holds any fields whose numbers this class does not declare, so they are written out
        /// again when the same object is serialized.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
