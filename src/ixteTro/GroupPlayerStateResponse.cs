/*
 * Protocol Buffers message of three optional ints, groupId, reason and bossId, each defaulting to
 * 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GroupPlayerStateResponse")]
  [Serializable]
  public class GroupPlayerStateResponse : IExtensible
  {
    private int _groupId;
    /// <summary>
    /// A value of 0 is omitted on write, and a missing tag reads back as 0. A message with every
    /// field at 0 therefore encodes to zero bytes.
    /// </summary>
    [DefaultValue(0)]
    [ProtoMember(1, IsRequired = false, Name = "groupId", DataFormat = DataFormat.TwosComplement)]
    public int groupId
    {
      get { return this._groupId; }
      set { this._groupId = value; }
    }

    private int _reason;
    /// <summary>
    /// Encoded as a plain varint, so a negative reason is sign-extended and costs ten bytes.
    /// </summary>
    [DefaultValue(0)]
    [ProtoMember(2, IsRequired = false, Name = "reason", DataFormat = DataFormat.TwosComplement)]
    public int reason
    {
      get { return this._reason; }
      set { this._reason = value; }
    }

    private int _bossId;
    [DefaultValue(0)]
    [ProtoMember(3, IsRequired = false, Name = "bossId", DataFormat = DataFormat.TwosComplement)]
    public int bossId
    {
      get { return this._bossId; }
      set { this._bossId = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
