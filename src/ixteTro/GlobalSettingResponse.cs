/*
 * Protocol Buffers response with a required MessageResponse and six optional long end times on
 * tags 2 through 7. Each time defaults to 0, and 0 is omitted on write, so a reader cannot tell an
 * unsent value from an explicit 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GlobalSettingResponse")]
  [Serializable]
  public class GlobalSettingResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return this._messageResponse; }
      set { this._messageResponse = value; }
    }

    private long _CommDoubleEndTime;
    /// <summary>
    /// TwosComplement encodes the long as a plain varint. A 0 is not written at all, 1 takes one
    /// byte after the tag, and any value from 2^28 to 2^35 - 1 takes five bytes.
    /// </summary>
    [DefaultValue(0L)]
    [ProtoMember(2, IsRequired = false, Name = "CommDoubleEndTime", DataFormat = DataFormat.TwosComplement)]
    public long CommDoubleEndTime
    {
      get { return this._CommDoubleEndTime; }
      set { this._CommDoubleEndTime = value; }
    }

    private long _EliteDoubleEndTime;
    /// <summary>
    /// Same encoding and default as tag 2. A negative value is sign-extended and costs ten bytes.
    /// </summary>
    [DefaultValue(0L)]
    [ProtoMember(3, IsRequired = false, Name = "EliteDoubleEndTime", DataFormat = DataFormat.TwosComplement)]
    public long EliteDoubleEndTime
    {
      get { return this._EliteDoubleEndTime; }
      set { this._EliteDoubleEndTime = value; }
    }

    private long _ProvingDoubleEndTime;
    [DefaultValue(0L)]
    [ProtoMember(4, IsRequired = false, Name = "ProvingDoubleEndTime", DataFormat = DataFormat.TwosComplement)]
    public long ProvingDoubleEndTime
    {
      get { return this._ProvingDoubleEndTime; }
      set { this._ProvingDoubleEndTime = value; }
    }

    private long _HeroDoubleEndTime;
    [DefaultValue(0L)]
    [ProtoMember(5, IsRequired = false, Name = "HeroDoubleEndTime", DataFormat = DataFormat.TwosComplement)]
    public long HeroDoubleEndTime
    {
      get { return this._HeroDoubleEndTime; }
      set { this._HeroDoubleEndTime = value; }
    }

    private long _ExploreDoubleEndTime;
    [DefaultValue(0L)]
    [ProtoMember(6, IsRequired = false, Name = "ExploreDoubleEndTime", DataFormat = DataFormat.TwosComplement)]
    public long ExploreDoubleEndTime
    {
      get { return this._ExploreDoubleEndTime; }
      set { this._ExploreDoubleEndTime = value; }
    }

    private long _TacticsDoubleEndTime;
    /// <summary>
    /// Tag 7 is the last declared time. Renumbering any of these tags breaks decoding against a
    /// peer that still uses the old numbers.
    /// </summary>
    [DefaultValue(0L)]
    [ProtoMember(7, IsRequired = false, Name = "TacticsDoubleEndTime", DataFormat = DataFormat.TwosComplement)]
    public long TacticsDoubleEndTime
    {
      get { return this._TacticsDoubleEndTime; }
      set { this._TacticsDoubleEndTime = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
