/*
 * Protocol Buffers response with a required MessageResponse and a repeated list of GroupInfo
 * entries.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
  [ProtoContract(Name = "GroupListResponse")]
  [Serializable]
  public class GroupListResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return this._messageResponse; }
      set { this._messageResponse = value; }
    }
    /// <summary>
    /// Get-only and preallocated. Callers fill it with Add, deserialization appends to it, and an
    /// empty list produces no tag 2 entries.
    /// </summary>
    private readonly List<GroupInfo> _groupList = new List<GroupInfo>();
    [ProtoMember(2, Name = "groupList", DataFormat = DataFormat.Default)]
    public List<GroupInfo> groupList
    {
      get { return this._groupList; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
