/*
 * Protocol Buffers message of three required numeric fields, an int type, a long param and an int
 * value. All three are written on every serialize.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "RoleAccumulateInfo")]
  [Serializable]
  public class RoleAccumulateInfo : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return this._type; }
      set { this._type = value; }
    }

    private long _param;
    [ProtoMember(2, IsRequired = true, Name = "param", DataFormat = DataFormat.TwosComplement)]
    public long param
    {
      get { return this._param; }
      set { this._param = value; }
    }

    /// <summary>
    /// The backing field is _value. In the setter below, the value keyword refers to the incoming
    /// argument, not to this property.
    /// </summary>
    private int _value;
    [ProtoMember(3, IsRequired = true, Name = "value", DataFormat = DataFormat.TwosComplement)]
    public int value
    {
      get { return this._value; }
      set { this._value = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
