/*
 * Protobuf-net request with a required RequestType, a required account ID string and an optional
 * isFemale flag, plus an extension object for unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RandomNameService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RandomNameRequest")]
    public class RandomNameRequest : global::ProtoBuf.IExtensible
    {

        private RequestType _reqType;
        private string _accountId;
        /// <summary>
        /// Three states: null (not sent), true or false. The getter collapses null to false.
        /// </summary>
        private bool? _isFemale = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string accountId
        {
            // Unlike the optional strings elsewhere, this getter has no ?? "" fallback, so a
            // never-set accountId reads as null.
            get { return _accountId; }
            set { _accountId = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isFemale", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isFemale
        {
            get { return _isFemale ?? default(bool); }
            set { _isFemale = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool isFemaleSpecified
        {
            get { return _isFemale != null; }
            // Setting true on an unset flag stores false and sends it. Setting false clears it, so
            // tag 3 is not written.
            set { if (value == (_isFemale == null))_isFemale = value ? this.isFemale : (bool?)null; }
        }
        private bool ShouldSerializeisFemale() { return isFemaleSpecified; }
        private void ResetisFemale() { isFemaleSpecified = false; }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. Extensible.GetExtensionObject creates the store on demand when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
