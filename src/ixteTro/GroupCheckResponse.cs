/*
 * Protocol Buffers response carrying a required MessageResponse, an optional GroupInfo and a
 * repeated list of GroupMemberInfo.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
  [ProtoContract(Name = "GroupCheckResponse")]
  [Serializable]
  public class GroupCheckResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return this._messageResponse; }
      set { this._messageResponse = value; }
    }

    /// <summary>
    /// Null unless set. A null info leaves tag 2 off the wire.
    /// </summary>
    private GroupInfo _info = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name = "info", DataFormat = DataFormat.Default)]
    public GroupInfo info
    {
      get { return this._info; }
      set { this._info = value; }
    }
    /// <summary>
    /// Readonly and created up front, so members is never null. protobuf-net adds each decoded
    /// element to this list, and an empty list writes nothing.
    /// </summary>
    private readonly List<GroupMemberInfo> _members = new List<GroupMemberInfo>();
    [ProtoMember(3, Name = "members", DataFormat = DataFormat.Default)]
    public List<GroupMemberInfo> members
    {
      get { return this._members; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
