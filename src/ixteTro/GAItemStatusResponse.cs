/*
 * Protocol Buffers message with four fields, a circle, a MoneyType, an amount and a source. All
 * four are required, so each is written on every serialize, even when it is zero.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GAItemStatusResponse")]
  [Serializable]
  public class GAItemStatusResponse : IExtensible
  {
    private GAItemCircle _circle;
    [ProtoMember(1, IsRequired = true, Name = "circle", DataFormat = DataFormat.TwosComplement)]
    public GAItemCircle circle
    {
      get { return this._circle; }
      set { this._circle = value; }
    }

    private MoneyType _type;
    [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
    public MoneyType type
    {
      get { return this._type; }
      set { this._type = value; }
    }

    private int _amount;
    /// <summary>
    /// Encoded as a plain varint. 300 takes two bytes after the tag, while any negative value is
    /// sign-extended and takes ten.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = "amount", DataFormat = DataFormat.TwosComplement)]
    public int amount
    {
      get { return this._amount; }
      set { this._amount = value; }
    }

    private int _source;
    [ProtoMember(4, IsRequired = true, Name = "source", DataFormat = DataFormat.TwosComplement)]
    public int source
    {
      get { return this._source; }
      set { this._source = value; }
    }

    private IExtension extensionObject;

    /// <summary>
    /// Holds fields that arrive on the wire but are not declared here, so they are written out
    /// again on re-serialize. The store is created only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
