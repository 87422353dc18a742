/*
 * Starts a fight for the given city; the reply is FightCityStartResponse.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightCityStartRequest")]
    [Serializable]
    public class FightCityStartRequest : IExtensible
    {
        private int _cityId;

        /// <summary>
        /// Required varint, written even when cityId is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "cityId", DataFormat = DataFormat.TwosComplement)]
        public int cityId
        {
            get{ return this._cityId; }
            set{ this._cityId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
