/*
 * protobuf-net contracts for the option messages of protobuf descriptors. The enum, enum value,
 * service and method option types map only a repeated UninterpretedOption at tag 999;
 * UninterpretedOption holds an unresolved option name as NameParts plus its value, and
 * SourceCodeInfo holds Locations. Every type implements IExtensible, so fields the contract does
 * not map are kept in an extension object created through Extensible.GetExtensionObject. Repeated
 * fields are readonly lists exposed without setters, and deserializing adds to them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace google.protobuf
{
    /// <summary>
    /// Options for an enum; fields other than uninterpreted_option end up in the extension object.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "EnumOptions")]
    public class EnumOptions : IExtensible
    {
        /// <summary>
        /// Stays null until Extensible.GetExtensionObject creates it, which happens when
        /// createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Never null; protobuf-net adds read items to it, so deserializing into an already filled
        /// instance appends.
        /// </summary>
        private readonly List<UninterpretedOption> _uninterpreted_option = new List<UninterpretedOption>();

        public EnumOptions()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible fills the ref field and returns it; with createIfMissing false and no
            // field yet, nothing is created.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 999 is the number descriptor.proto uses for uninterpreted_option in its options
        /// messages.
        /// </summary>
        [ProtoMember(999, Name = "uninterpreted_option", DataFormat = DataFormat.Default)]
        public List<UninterpretedOption> uninterpreted_option
        {
            get { return _uninterpreted_option; }
        }
    }

    /// <summary>
    /// Same shape as EnumOptions, used for a single enum value.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "EnumValueOptions")]
    public class EnumValueOptions : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UninterpretedOption> _uninterpreted_option = new List<UninterpretedOption>();

        public EnumValueOptions()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(999, Name = "uninterpreted_option", DataFormat = DataFormat.Default)]
        public List<UninterpretedOption> uninterpreted_option
        {
            get { return _uninterpreted_option; }
        }
    }

    /// <summary>
    /// Same shape as EnumOptions, for a service.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ServiceOptions")]
    public class ServiceOptions : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UninterpretedOption> _uninterpreted_option = new List<UninterpretedOption>();

        public ServiceOptions()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(999, Name = "uninterpreted_option", DataFormat = DataFormat.Default)]
        public List<UninterpretedOption> uninterpreted_option
        {
            get { return _uninterpreted_option; }
        }
    }

    /// <summary>
    /// Same shape as EnumOptions, for a method.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "MethodOptions")]
    public class MethodOptions : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<UninterpretedOption> _uninterpreted_option = new List<UninterpretedOption>();

        public MethodOptions()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(999, Name = "uninterpreted_option", DataFormat = DataFormat.Default)]
        public List<UninterpretedOption> uninterpreted_option
        {
            get { return _uninterpreted_option; }
        }
    }

    /// <summary>
    /// An option whose name the parser has not resolved: the dotted name is split into NameParts,
    /// and the value is kept in whichever typed field suits its literal.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "UninterpretedOption")]
    public class UninterpretedOption : IExtensible
    {
        private ulong _positive_int_value;
        private long _negative_int_value;
        private double _double_value;
        /// <summary>
        /// Raw bytes despite the field name; null by default, and a null value is not written.
        /// </summary>
        private byte[] _string_value;
        private IExtension extensionObject;
        private readonly List<UninterpretedOption.NamePart> _name = new List<UninterpretedOption.NamePart>();
        /// <summary>
        /// Both strings start empty, matching their DefaultValue of an empty string, so
        /// protobuf-net skips writing them while empty.
        /// </summary>
        private string _identifier_value = string.Empty;
        private string _aggregate_value = string.Empty;

        public UninterpretedOption()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(2, Name = "name", DataFormat = DataFormat.Default)]
        public List<UninterpretedOption.NamePart> name
        {
            get { return _name; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "identifier_value", DataFormat = DataFormat.Default)]
        public string identifier_value
        {
            get { return _identifier_value; }
            set { _identifier_value = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = "positive_int_value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0f)]
        public ulong positive_int_value
        {
            get { return _positive_int_value; }
            set { _positive_int_value = value; }
        }

        /// <summary>
        /// TwosComplement encodes a plain varint, not ZigZag, so a negative value such as -1 takes
        /// 10 bytes on the wire.
        /// </summary>
        [DefaultValue(0L)]
        [ProtoMember(5, IsRequired = false, Name = "negative_int_value", DataFormat = DataFormat.TwosComplement)]
        public long negative_int_value
        {
            get { return _negative_int_value; }
            set { _negative_int_value = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = "double_value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0d)]
        public double double_value
        {
            get { return _double_value; }
            set { _double_value = value; }
        }

        [DefaultValue((string)null)]
        [ProtoMember(7, IsRequired = false, Name = "string_value", DataFormat = DataFormat.Default)]
        public byte[] string_value
        {
            get { return _string_value; }
            set { _string_value = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = "aggregate_value", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string aggregate_value
        {
            get { return _aggregate_value; }
            set { _aggregate_value = value; }
        }

        /// <summary>
        /// One segment of an option name; in a name written as a.(b.c), the parts are "a" with
        /// is_extension false and "b.c" with true.
        /// </summary>
        [System.Serializable]
        [ProtoContract(Name = "NamePart")]
        public class NamePart : IExtensible
        {
            private string _name_part;
            private bool _is_extension;
            private IExtension extensionObject;

            public NamePart()
            {
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

            [ProtoMember(1, IsRequired = true, Name = "name_part", DataFormat = DataFormat.Default)]
            public string name_part
            {
                get { return _name_part; }
                set { _name_part = value; }
            }

            /// <summary>
            /// IsRequired makes protobuf-net write is_extension even when it is false, the value it
            /// would otherwise skip.
            /// </summary>
            [ProtoMember(2, IsRequired = true, Name = "is_extension", DataFormat = DataFormat.Default)]
            public bool is_extension
            {
                get { return _is_extension; }
                set { _is_extension = value; }
            }
        }
    }

    /// <summary>
    /// Source positions for a descriptor file, as a list of Locations.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "SourceCodeInfo")]
    public class SourceCodeInfo : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<SourceCodeInfo.Location> _location = new List<SourceCodeInfo.Location>();

        public SourceCodeInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name = "location", DataFormat = DataFormat.Default)]
        public List<SourceCodeInfo.Location> location
        {
            get { return _location; }
        }

        [System.Serializable]
        [ProtoContract(Name = "Location")]
        public class Location : IExtensible
        {
            private IExtension extensionObject;
            /// <summary>
            /// Path and span are packed: each list is written as one length-delimited field, e.g.
            /// path [4, 0] becomes bytes 0A 02 04 00 (tag, length 2, values).
            /// </summary>
            private readonly List<int> _path = new List<int>();
            private readonly List<int> _span = new List<int>();

            public Location()
            {
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

            [ProtoMember(1, Name = "path", DataFormat = DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
            public List<int> path
            {
                get { return _path; }
            }

            [ProtoMember(2, Name = "span", DataFormat = DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
            public List<int> span
            {
                get { return _span; }
            }
        }
    }
}
