/*
 * Protocol Buffers request carrying a single required string, giftCode, on tag 1.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GiftBagAttachmentRequest")]
  [Serializable]
  public class GiftBagAttachmentRequest : IExtensible
  {
    private string _giftCode;
    /// <summary>
    /// Required, so even an empty string is written, as a zero-length field.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "giftCode", DataFormat = DataFormat.Default)]
    public string giftCode
    {
      get { return this._giftCode; }
      set { this._giftCode = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
