/*
 * Protocol Buffers response with a required MessageResponse and an optional GroupInfo that
 * defaults to null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GroupCreateResponse")]
  [Serializable]
  public class GroupCreateResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return this._messageResponse; }
      set { this._messageResponse = value; }
    }

    /// <summary>
    /// Set explicitly to null, so a response with no group omits tag 2, and a reader sees null when
    /// the tag is absent.
    /// </summary>
    private GroupInfo _info = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name = "info", DataFormat = DataFormat.Default)]
    public GroupInfo info
    {
      get { return this._info; }
      set { this._info = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
