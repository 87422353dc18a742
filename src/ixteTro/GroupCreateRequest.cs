/*
 * Protocol Buffers request carrying a required BossInfo and a required name string, on tags 1 and
 * 2.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GroupCreateRequest")]
  [Serializable]
  public class GroupCreateRequest : IExtensible
  {
    private BossInfo _boss;
    /// <summary>
    /// A nested message, written length-prefixed under tag 1 on every serialize because it is
    /// required.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "boss", DataFormat = DataFormat.Default)]
    public BossInfo boss
    {
      get { return this._boss; }
      set { this._boss = value; }
    }

    private string _name;
    [ProtoMember(2, IsRequired = true, Name = "name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return this._name; }
      set { this._name = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
