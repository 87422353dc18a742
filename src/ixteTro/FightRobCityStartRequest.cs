/*
 * Request to start a rob fight on a city, naming the city and its holder by id; both are required
 * fields written on every send.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "FightRobCityStartRequest")]
    [Serializable]
    public class FightRobCityStartRequest : IExtensible
    {
        private int _cityId;

        [ProtoMember(1, IsRequired = true, Name = "cityId", DataFormat = DataFormat.TwosComplement)]
        public int cityId
        {
            get{ return this._cityId; }
            set{ this._cityId = value; }
        }

        /// <summary>
        /// The player who holds the city.
        /// </summary>
        private long _roleId;

        /// <summary>
        /// A long rather than an int like cityId, so ids beyond int range fit; tag 2 must match the
        /// other end's field.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get{ return this._roleId; }
            set{ this._roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
