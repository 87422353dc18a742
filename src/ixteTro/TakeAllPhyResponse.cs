/*
 * Protocol Buffers response with a required MessageResponse, a repeated list of long ids named
 * firendRoleIds, and an optional int count.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
  [ProtoContract(Name = "TakeAllPhyResponse")]
  [Serializable]
  public class TakeAllPhyResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Repeated and not packed, so each id is written with its own tag 2 key followed by a varint.
    /// Three ids therefore cost three keys.
    /// </summary>
    private readonly List<long> _firendRoleIds = new List<long>();
    [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return this._messageResponse; }
      set { this._messageResponse = value; }
    }
    [ProtoMember(2, Name = "firendRoleIds", DataFormat = DataFormat.TwosComplement)]
    public List<long> firendRoleIds
    {
      get { return this._firendRoleIds; }
    }

    private int _takeFriendPhyCount;
    /// <summary>
    /// A count of 0 is omitted and reads back as 0.
    /// </summary>
    [DefaultValue(0)]
    [ProtoMember(3, IsRequired = false, Name = "takeFriendPhyCount", DataFormat = DataFormat.TwosComplement)]
    public int takeFriendPhyCount
    {
      get { return this._takeFriendPhyCount; }
      set { this._takeFriendPhyCount = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
