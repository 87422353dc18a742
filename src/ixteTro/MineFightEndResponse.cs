/*
 * Message naming the winner in a required string under tag 1; it has no result block.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// Someone else took the mine first and the rob fight ends early.
    /// </summary>
    [ProtoContract(Name = "MineFightEndResponse")]
    [Serializable]
    public class MineFightEndResponse : IExtensible
    {
        private string _winnerName;

        /// <summary>
        /// Required tag 1, written as a length-prefixed UTF-8 string.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "winnerName", DataFormat = DataFormat.Default)]
        public string winnerName
        {
            get{ return this._winnerName; }
            set{ this._winnerName = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
