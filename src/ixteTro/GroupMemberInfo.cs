/*
 * Protobuf-net message combining a required isReady flag, a required RoleCardInfo and a repeated
 * list of ArenaPlayerOfficerInfo.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupMemberInfo")]
    [Serializable]
    public class GroupMemberInfo : IExtensible
    {
        private IExtension extensionObject;
        public GroupMemberInfo() {}

        
        private bool _isReady;
        /// <summary>
        /// Required, so an unready member is still written with an explicit false.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"isReady", DataFormat = DataFormat.Default)]
        public bool isReady
        {
            get { return _isReady; }
            set { _isReady = value; }
        }

        private RoleCardInfo _roleInfo;
        [ProtoMember(2, IsRequired = true, Name=@"roleInfo", DataFormat = DataFormat.Default)]
        public RoleCardInfo roleInfo
        {
            get { return _roleInfo; }
            set { _roleInfo = value; }
        }

        /// <summary>
        /// The officer list is created with the object and has no setter, so decoded entries are
        /// appended to it. An empty list adds no bytes for tag 3 and reads back as empty.
        /// </summary>
        private readonly List<ArenaPlayerOfficerInfo> _officerInfos = new List<ArenaPlayerOfficerInfo>();
        [ProtoMember(3, Name=@"officerInfos", DataFormat = DataFormat.Default)]
        public List<ArenaPlayerOfficerInfo> officerInfos
        {
            get { return _officerInfos; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
