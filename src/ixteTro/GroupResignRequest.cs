/*
 * Protocol Buffers request with an optional long roleId on tag 1 and a required int id on tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GroupResignRequest")]
  [Serializable]
  public class GroupResignRequest : IExtensible
  {
    private long _roleId;
    /// <summary>
    /// Optional with a default of 0, so a roleId of 0 is not written. The id below, by contrast, is
    /// written on every serialize.
    /// </summary>
    [DefaultValue(0L)]
    [ProtoMember(1, IsRequired = false, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return this._roleId; }
      set { this._roleId = value; }
    }

    private int _id;
    [ProtoMember(2, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return this._id; }
      set { this._id = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
