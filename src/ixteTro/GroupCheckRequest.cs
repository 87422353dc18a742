/*
 * Protocol Buffers request carrying one required int, id.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GroupCheckRequest")]
  [Serializable]
  public class GroupCheckRequest : IExtensible
  {
    private int _id;
    /// <summary>
    /// The wire tag is 3. The peer must number this field 3 as well, or the value arrives as an
    /// unknown field in the extension object.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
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
