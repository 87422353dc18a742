/*
 * Describes one arena player entry as a protobuf message: rank, name, power, icon, an NPC flag
 * with its data id, a level, and a repeated list of ArenaPlayerOfficerInfo. SearchPlayerResponse
 * and ShowArenaResponse carry lists of these entries. Every scalar field is required, so each is
 * written even when it is 0, false or empty. Fields this contract does not know are preserved
 * through the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaPlayerInfo")]
    public class ArenaPlayerInfo : global::ProtoBuf.IExtensible
    {
        public ArenaPlayerInfo() {}
        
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
        private int _playerPower;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerPower
        {
            get { return _playerPower; }
            set { _playerPower = value; }
        }
        private string _playerIcon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerIcon
        {
            get { return _playerIcon; }
            set { _playerIcon = value; }
        }
        private bool _isNpc;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isNpc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isNpc
        {
            get { return _isNpc; }
            set { _isNpc = value; }
        }
        /// <summary>
        /// npcDataId is required too, so it is written even when isNpc is false. The code does not
        /// tie the two fields together.
        /// </summary>
        private int _npcDataId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"npcDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int npcDataId
        {
            get { return _npcDataId; }
            set { _npcDataId = value; }
        }
        /// <summary>
        /// Repeated tag 7 has no setter, so the deserializer adds decoded entries to this list.
        /// Deserializing into an instance that already holds officers therefore appends to them
        /// rather than replacing them. An empty list writes nothing for tag 7.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo> _arenaPlayerOfficerInfos = new global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"arenaPlayerOfficerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo> arenaPlayerOfficerInfos
        {
            get { return _arenaPlayerOfficerInfos; }
        }
  
        /// <summary>
        /// Tag 8 is declared after the list, but protobuf matches fields by tag number rather than
        /// position. Reordering declarations does not change the encoding; changing a tag does.
        /// </summary>
        private int _playerLevel;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
