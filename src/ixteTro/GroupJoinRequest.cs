/*
 * Protocol Buffers request carrying one required int id on tag 1.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GroupJoinRequest")]
  [Serializable]
  public class GroupJoinRequest : IExtensible
  {
    private int _id;
    /// <summary>
    /// Required, so an id of 0 is still written, as the tag followed by a single zero byte.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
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
