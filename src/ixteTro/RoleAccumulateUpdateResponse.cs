/*
 * Protocol Buffers message carrying only a repeated list of RoleAccumulateInfo on tag 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
  [ProtoContract(Name = "RoleAccumulateUpdateResponse")]
  [Serializable]
  public class RoleAccumulateUpdateResponse : IExtensible
  {
    /// <summary>
    /// Never null. Deserialization appends decoded entries to this list rather than replacing it.
    /// </summary>
    private readonly List<RoleAccumulateInfo> _roleAccumulates = new List<RoleAccumulateInfo>();
    [ProtoMember(1, Name = "roleAccumulates", DataFormat = DataFormat.Default)]
    public List<RoleAccumulateInfo> roleAccumulates
    {
      get { return this._roleAccumulates; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
