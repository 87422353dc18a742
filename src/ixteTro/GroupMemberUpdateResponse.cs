/*
 * Protocol Buffers message whose only field is a repeated list of GroupMemberInfo on tag 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
  [ProtoContract(Name = "GroupMemberUpdateResponse")]
  [Serializable]
  public class GroupMemberUpdateResponse : IExtensible
  {
    /// <summary>
    /// Never null. Each member is written as its own length-prefixed tag 1 entry, so an empty list
    /// encodes to zero bytes.
    /// </summary>
    private readonly List<GroupMemberInfo> _members = new List<GroupMemberInfo>();
    [ProtoMember(1, Name = "members", DataFormat = DataFormat.Default)]
    public List<GroupMemberInfo> members
    {
      get { return this._members; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
