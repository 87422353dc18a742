using System;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// Asks for the player's generals (CMD_ALL_CARDS); the reply is a ShowCardsResponse.
    /// </summary>
    [ProtoContract(Name = "ShowCardsRequest")]
    [Serializable]
    public class ShowCardsRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
