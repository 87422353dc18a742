/*
 * Protobuf-net message with a required winTeamName string and an optional nested DropResult.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using ixteTro;


namespace ixteTro
{
    [ProtoContract(Name=@"GroupBattleLateResponse")]
    [Serializable]
    public class GroupBattleLateResponse : IExtensible
    {
        private IExtension extensionObject;
        public GroupBattleLateResponse() {}

        
        /// <summary>
        /// Starts null; when set, it is written as a length-prefixed UTF-8 string under tag 1.
        /// </summary>
        private string _winTeamName;
        [ProtoMember(1, IsRequired = true, Name=@"winTeamName", DataFormat = DataFormat.Default)]
        public string winTeamName
        {
            get { return _winTeamName; }
            set { _winTeamName = value; }
        }

        private DropResult _dropResult = null;
        /// <summary>
        /// With IsRequired false and DefaultValue null, a null dropResult is simply omitted, and an
        /// input without tag 2 leaves it null, so readers have to check for null before using it.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"dropResult", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }


        #region IExtensible

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
    
}
