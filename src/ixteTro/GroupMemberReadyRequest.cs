/*
 * Protobuf-net request carrying a repeated list of 64-bit generalsIds.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupMemberReadyRequest")]
    [Serializable]
    public class GroupMemberReadyRequest : IExtensible
    {
        private IExtension extensionObject;
        public GroupMemberReadyRequest() {}

        
        /// <summary>
        /// Not packed: each id gets its own tag-1 key, so three ids produce three key-value pairs.
        /// The list has no setter and is filled in place on read.
        /// </summary>
        private readonly List<long> _generalsIds = new List<long>();
        [ProtoMember(1, Name=@"generalsIds", DataFormat = DataFormat.TwosComplement)]
        public List<long> generalsIds
        {
            get { return _generalsIds; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
