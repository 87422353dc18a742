/*
 * Carries a notice as two optional ints and a repeated list of strings. Both ints declare a
 * default of 0, so protobuf-net leaves them off the wire when they are 0, and a decoded message
 * without them reads 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// A notice pushed to the player: a row of the bulletin table, its NoticeType and the texts for its places.
    /// </summary>
    [ProtoContract(Name = "NoticeResponse")]
    [Serializable]
    public class NoticeResponse : IExtensible
    {
        private int _bulletinId;

        /// <summary>
        /// A bulletinId of 0 is not sent, so on the receiving side it cannot be told apart from one
        /// that was never set.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "bulletinId", DataFormat = DataFormat.TwosComplement)]
        public int bulletinId
        {
            get{ return this._bulletinId; }
            set{ this._bulletinId = value; }
        }

        private int _type;

        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get{ return this._type; }
            set{ this._type = value; }
        }

        /// <summary>
        /// The strings keep the order they were sent in; the list starts empty and is never null.
        /// </summary>
        private readonly List<string> _param = new List<string>();
        [ProtoMember(3, Name = "param", DataFormat = DataFormat.Default)]
        public List<string> param
        {
            get{ return this._param; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
