/*
 * Describes one entry in the full ranking list carried by ShowAllRankResponse: rank, name, level,
 * power, icon, win count, a repeated officer list, the sociaty text and a VIP level. Unlike
 * ArenaPlayerInfo, it has a win count and VIP level but no NPC fields, and its level sits at tag 3
 * rather than tag 8. All fields except the list and sociaty are required, so they are written even
 * when zero or empty. Unknown fields pass through the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRankPlayerInfo")]
    public class ArenaRankPlayerInfo : global::ProtoBuf.IExtensible
    {
        public ArenaRankPlayerInfo() {}
        
        private int _playerRankOrder;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerRankOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerRankOrder
        {
            get { return _playerRankOrder; }
            set { _playerRankOrder = value; }
        }
        private string _playerName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private int _playerLevel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }
        private int _playerPower;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"playerPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerPower
        {
            get { return _playerPower; }
            set { _playerPower = value; }
        }
        private string _playerIcon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerIcon
        {
            get { return _playerIcon; }
            set { _playerIcon = value; }
        }
        private int _winCount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"winCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winCount
        {
            get { return _winCount; }
            set { _winCount = value; }
        }
        /// <summary>
        /// The officer list is read-only and created here, so it is never null after construction.
        /// Decoded entries are appended to it, and an empty list writes no tag 7 data.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo> _officerInfos = new global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"officerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo> officerInfos
        {
            get { return _officerInfos; }
        }
  
        /// <summary>
        /// Starts as an empty string to match DefaultValue(""). An empty value is skipped on write,
        /// and a message lacking tag 8 leaves the field empty rather than null.
        /// </summary>
        private string _sociaty = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sociaty", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sociaty
        {
            get { return _sociaty; }
            set { _sociaty = value; }
        }
        private int _vipLevel;
        /// <summary>
        /// Unlike sociaty just above it, vipLevel is required, so a VIP level of 0 is still written
        /// at tag 9.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
