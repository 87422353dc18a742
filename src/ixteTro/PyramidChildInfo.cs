using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// One invited player in PyramidChildListResponse.childs; the client only keeps the list.
    /// </summary>
    [ProtoContract(Name = "PyramidChildInfo")]
    [Serializable]
    public class PyramidChildInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
