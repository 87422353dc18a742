/*
 * Protocol Buffers response with a required MessageResponse and an optional int id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GroupJoinResponse")]
  [Serializable]
  public class GroupJoinResponse : IExtensible
  {
    private MessageResponse _messageResponse;
    [ProtoMember(1, IsRequired = true, Name = "messageResponse", DataFormat = DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return this._messageResponse; }
      set { this._messageResponse = value; }
    }

    private int _id;
    /// <summary>
    /// Unlike the required id in GroupJoinRequest, this one is optional. An id of 0 is left off the
    /// wire, so 0 and absent read back the same.
    /// </summary>
    [DefaultValue(0)]
    [ProtoMember(2, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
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
