/*
 * Empty protobuf request for the day's missions; it has no fields of its own, only the store for
 * unknown ones.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "DailyMissionRequest")]
    [Serializable]
    public class DailyMissionRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
