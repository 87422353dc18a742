/*
 * Server's reply naming the arena's top player, as a protobuf message with a required status and
 * an optional role card.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// The arena's champion; none while the arena has none.
    /// </summary>
    [ProtoContract(Name = "ArenaFirstPlayerResponse")]
    [Serializable]
    public class ArenaFirstPlayerResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private RoleCardInfo _role;

        /// <summary>
        /// Optional and with no DefaultValue: a reply without field 2 leaves role null, while any
        /// card that is set is always written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "role", DataFormat = DataFormat.Default)]
        public RoleCardInfo role
        {
            get{ return this._role; }
            set{ this._role = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
