/*
 * Empty request to spin the fortune wheel; the extension member alone lets unknown fields pass
 * through.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "FortuneWheelRollRequest")]
  [Serializable]
  public class FortuneWheelRollRequest : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
