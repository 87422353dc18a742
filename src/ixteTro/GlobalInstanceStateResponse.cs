/*
 * Protocol Buffers response with a required MessageResponse and eight optional bool flags on tags
 * 2 through 9. Each flag defaults to false, so only flags set to true are written, each as a
 * one-byte tag and a one-byte varint.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GlobalInstanceStateResponse")]
  [Serializable]
  public class GlobalInstanceStateResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return this._messageResponse; }
      set { this._messageResponse = value; }
    }

    private bool _Arena;
    /// <summary>
    /// With DefaultValue(false), a false flag costs no bytes, and a missing flag reads back as
    /// false from the field's initial value. A response with only Arena set writes just two bytes
    /// for all the flags.
    /// </summary>
    [DefaultValue(false)]
    [ProtoMember(2, IsRequired = false, Name = "Arena", DataFormat = DataFormat.Default)]
    public bool Arena
    {
      get { return this._Arena; }
      set { this._Arena = value; }
    }

    private bool _Explore;
    [DefaultValue(false)]
    [ProtoMember(3, IsRequired = false, Name = "Explore", DataFormat = DataFormat.Default)]
    public bool Explore
    {
      get { return this._Explore; }
      set { this._Explore = value; }
    }

    private bool _Fief;
    [DefaultValue(false)]
    [ProtoMember(4, IsRequired = false, Name = "Fief", DataFormat = DataFormat.Default)]
    public bool Fief
    {
      get { return this._Fief; }
      set { this._Fief = value; }
    }

    private bool _Instance;
    [DefaultValue(false)]
    [ProtoMember(5, IsRequired = false, Name = "Instance", DataFormat = DataFormat.Default)]
    public bool Instance
    {
      get { return this._Instance; }
      set { this._Instance = value; }
    }

    private bool _Proving;
    [DefaultValue(false)]
    [ProtoMember(6, IsRequired = false, Name = "Proving", DataFormat = DataFormat.Default)]
    public bool Proving
    {
      get { return this._Proving; }
      set { this._Proving = value; }
    }

    private bool _Tactic;
    [DefaultValue(false)]
    [ProtoMember(7, IsRequired = false, Name = "Tactic", DataFormat = DataFormat.Default)]
    public bool Tactic
    {
      get { return this._Tactic; }
      set { this._Tactic = value; }
    }

    private bool _RobMine;
    [DefaultValue(false)]
    [ProtoMember(8, IsRequired = false, Name = "RobMine", DataFormat = DataFormat.Default)]
    public bool RobMine
    {
      get { return this._RobMine; }
      set { this._RobMine = value; }
    }

    private bool _isSocietyInvite;
    /// <summary>
    /// Tag 9 is the last declared field. If a peer sends a tag this class lacks, that field is kept
    /// in the extension object rather than dropped.
    /// </summary>
    [DefaultValue(false)]
    [ProtoMember(9, IsRequired = false, Name = "isSocietyInvite", DataFormat = DataFormat.Default)]
    public bool isSocietyInvite
    {
      get { return this._isSocietyInvite; }
      set { this._isSocietyInvite = value; }
    }
    private IExtension extensionObject;

    /// <summary>
    /// Creates the store for unknown fields lazily, and only when createIfMissing is true;
    /// otherwise the result can be null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
