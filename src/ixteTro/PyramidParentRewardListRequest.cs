/*
 * Request with no declared fields; sending it is the whole request, and unknown fields are kept by
 * the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "PyramidParentRewardListRequest")]
    [Serializable]
    public class PyramidParentRewardListRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
