/*
 * Serializes a repeated vipLv list and an optional firstChargeGiftId with protobuf-net, both as
 * fixed 32-bit values, so each number costs four bytes whatever its size.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Vip
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VIPGiftNotify")]
    public class VIPGiftNotify : global::ProtoBuf.IExtensible
    {
        private uint? _firstChargeGiftId = null;
        /// <summary>
        /// Field 1 has no IsPacked, so each level is written with its own tag; the list starts
        /// empty and is filled in place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _vipLv = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(1, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<uint> vipLv
        {
            get { return _vipLv; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"firstChargeGiftId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint firstChargeGiftId
        {
            // Returns 0 when absent; use firstChargeGiftIdSpecified to tell a received 0 from no
            // value.
            get { return _firstChargeGiftId ?? default(uint); }
            set { _firstChargeGiftId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool firstChargeGiftIdSpecified
        {
          get { return _firstChargeGiftId != null; }
          // Changes only on a flip of presence: enabling stores the current getter value, 0 when
          // unset, and disabling drops it so it is left out of the output.
          set { if (value == (_firstChargeGiftId == null)) _firstChargeGiftId = value ? this.firstChargeGiftId : (uint?)null; }
        }
        private bool ShouldSerializefirstChargeGiftId() { return firstChargeGiftIdSpecified; }
        private void ResetfirstChargeGiftId() { firstChargeGiftIdSpecified = false; }

        /// <summary>
        /// Holds unknown fields read from the wire so they are kept when the message is written
        /// again; it is created only when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
