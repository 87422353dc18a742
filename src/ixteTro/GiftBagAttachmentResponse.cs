/*
 * Protocol Buffers response pairing a required MessageResponse with an optional DropResult.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GiftBagAttachmentResponse")]
  [Serializable]
  public class GiftBagAttachmentResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Starts null and is marked DefaultValue(null). A response without drops therefore leaves tag
    /// 2 off the wire and reads back as null.
    /// </summary>
    private DropResult _dropResults = null;
    /// <summary>
    /// Tag 1 and required, so it is written on every serialize.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return this._messageResponse; }
      set { this._messageResponse = value; }
    }

    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name = "dropResults", DataFormat = DataFormat.Default)]
    public DropResult dropResults
    {
      get { return this._dropResults; }
      set { this._dropResults = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
