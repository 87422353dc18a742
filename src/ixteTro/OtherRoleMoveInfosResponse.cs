/*
 * Batches several OtherRoleMoveInfo updates into one response under repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ixteTro
{
    [ProtoContract(Name = "OtherRoleMoveInfosResponse")]
    [Serializable]
    public class OtherRoleMoveInfosResponse : IExtensible
    {
        /// <summary>
        /// Never null; decoding appends entries in wire order, so an empty batch reads as an empty
        /// list.
        /// </summary>
        private readonly List<OtherRoleMoveInfo> _roleMoveInfo = new List<OtherRoleMoveInfo>();
        [ProtoMember(1, Name = "roleMoveInfo", DataFormat = DataFormat.Default)]
        public List<OtherRoleMoveInfo> roleMoveInfo
        {
            get{ return this._roleMoveInfo; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
