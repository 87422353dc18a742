/*
 * Empty request for the fortune wheel rank list; its only member keeps unknown fields for round
 * trips.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
  [ProtoContract(Name = "FortuneWheelRankRequest")]
  [Serializable]
  public class FortuneWheelRankRequest : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
