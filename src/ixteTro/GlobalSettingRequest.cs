/*
 * Empty Protocol Buffers request. With no declared fields, its encoded form is empty unless
 * unknown fields were read into it.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "GlobalSettingRequest")]
  [Serializable]
  public class GlobalSettingRequest : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
