using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// Tells the server a skill animation has finished; officerId is the general, or the skill id
    /// after a combo skill.
    /// </summary>
    [ProtoContract(Name = "endPauseRequest")]
    [Serializable]
    public class endPauseRequest : IExtensible
    {
        private long _officerId;

        [ProtoMember(1, IsRequired = true, Name = "officerId", DataFormat = DataFormat.TwosComplement)]
        public long officerId
        {
            get{ return this._officerId; }
            set{ this._officerId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
