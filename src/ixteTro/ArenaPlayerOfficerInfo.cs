/*
 * Describes one officer as four required protobuf fields: data id, level, quality level and star.
 * Arena player, rank and record messages nest it in their repeated lists. Every field is written
 * even when it is zero.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaPlayerOfficerInfo")]
    public class ArenaPlayerOfficerInfo : global::ProtoBuf.IExtensible
    {
        public ArenaPlayerOfficerInfo() {}
        
        /// <summary>
        /// Tags 1 to 4 identify the fields on the wire. Changing a tag breaks decoding of data
        /// written with the old one.
        /// </summary>
        private int _dataId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private ixteTro.OfficerQualityLevel _qLevel;
        /// <summary>
        /// protobuf-net writes the OfficerQualityLevel enum as a varint of its underlying number,
        /// so renumbering the enum's members changes what goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"qLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ixteTro.OfficerQualityLevel qLevel
        {
            get { return _qLevel; }
            set { _qLevel = value; }
        }
        private int _star;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
