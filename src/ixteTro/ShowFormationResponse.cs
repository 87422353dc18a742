/*
 * Returns a status and, optionally, a Formation. It uses the same field numbers as
 * ShowArenaFormationResponse, so their encoded bytes coincide.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "ShowFormationResponse")]
    [Serializable]
    public class ShowFormationResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get{ return this._messageResponse; }
            set{ this._messageResponse = value; }
        }

        private Formation _formation;

        /// <summary>
        /// Optional and without a default. A null formation is not written, and when field 2 is
        /// absent the property reads back as null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "formation", DataFormat = DataFormat.Default)]
        public Formation formation
        {
            get{ return this._formation; }
            set{ this._formation = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
