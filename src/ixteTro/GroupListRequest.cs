/*
 * Protocol Buffers request carrying a single required BossInfo on tag 1.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GroupListRequest")]
  [Serializable]
  public class GroupListRequest : IExtensible
  {
    private BossInfo _boss;
    /// <summary>
    /// The nested BossInfo is encoded as a length-prefixed submessage on every serialize.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "boss", DataFormat = DataFormat.Default)]
    public BossInfo boss
    {
      get { return this._boss; }
      set { this._boss = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
