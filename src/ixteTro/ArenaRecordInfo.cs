/*
 * Records one past arena fight as a protobuf message: a win flag, a rank change, the enemy's name,
 * icon, level and power, the enemy's officers as a repeated list, and a long time value.
 * ShowArenaRecordResponse carries lists of these records. All scalar fields are required, so each
 * is written even at its default. Unknown fields are kept in the extension object so they survive
 * a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRecordInfo")]
    public class ArenaRecordInfo : global::ProtoBuf.IExtensible
    {
        public ArenaRecordInfo() {}
        
        private bool _isWin;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isWin
        {
            get { return _isWin; }
            set { _isWin = value; }
        }
        /// <summary>
        /// rankChange is a signed int in TwosComplement form. A change of 3 encodes in one byte,
        /// while a negative change such as -3 takes a ten-byte varint.
        /// </summary>
        private int _rankChange;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rankChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankChange
        {
            get { return _rankChange; }
            set { _rankChange = value; }
        }
        private string _enemyName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"enemyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enemyName
        {
            get { return _enemyName; }
            set { _enemyName = value; }
        }
        private string _enemyIcon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"enemyIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enemyIcon
        {
            get { return _enemyIcon; }
            set { _enemyIcon = value; }
        }
        private int _enemyLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"enemyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int enemyLevel
        {
            get { return _enemyLevel; }
            set { _enemyLevel = value; }
        }
        private int _enemyPower;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"enemyPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int enemyPower
        {
            get { return _enemyPower; }
            set { _enemyPower = value; }
        }
        /// <summary>
        /// Repeated field with no setter. Decoding adds each entry to this list, so one list
        /// instance stays with the record for its whole life and is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo> _enemyOfficerInfos = new global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"enemyOfficerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ixteTro.ArenaPlayerOfficerInfo> enemyOfficerInfos
        {
            get { return _enemyOfficerInfos; }
        }
  
        /// <summary>
        /// Stored as a 64-bit varint, so values beyond the int range of the other scalar fields
        /// fit. Because the field is required, a time of 0 is written too.
        /// </summary>
        private long _time;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
