/*
 * Protocol Buffers message, serialized by protobuf-net, that pairs a RoleCardInfo with a count, a
 * friend type and a last-login time. Optional fields equal to their DefaultValue are left off the
 * wire, and fields this class does not declare are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "FriendCardInfo")]
  [Serializable]
  public class FriendCardInfo : IExtensible
  {
    private RoleCardInfo _role;
    /// <summary>
    /// Tag 1 and required, so it is written on every serialize.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "role", DataFormat = DataFormat.Default)]
    public RoleCardInfo role
    {
      get { return this._role; }
      set { this._role = value; }
    }

    private int _sendPhyCount;
    [DefaultValue(0)]
    [ProtoMember(2, IsRequired = false, Name = "sendPhyCount", DataFormat = DataFormat.TwosComplement)]
    public int sendPhyCount
    {
      get { return this._sendPhyCount; }
      set { this._sendPhyCount = value; }
    }

    /// <summary>
    /// The initializer matches the DefaultValue below. AddFriend is omitted when writing, and
    /// protobuf-net does not assign defaults when reading, so this initializer is what makes a
    /// missing field read back as AddFriend.
    /// </summary>
    private FriendType _friendType = FriendType.AddFriend;
    [DefaultValue(FriendType.AddFriend)]
    [ProtoMember(3, IsRequired = false, Name = "friendType", DataFormat = DataFormat.TwosComplement)]
    public FriendType friendType
    {
      get { return this._friendType; }
      set { this._friendType = value; }
    }

    private long _lastLoginTime;
    [DefaultValue(0L)]
    [ProtoMember(4, IsRequired = false, Name = "lastLoginTime", DataFormat = DataFormat.TwosComplement)]
    public long lastLoginTime
    {
      get { return this._lastLoginTime; }
      set { this._lastLoginTime = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
