/*
 * Defines the response envelope: a required header (tag 1), an optional payload held as raw bytes
 * (tag 2) and an optional integer num (tag 3). The optional fields follow the same null-based
 * presence pattern as the request types. The getters for the optional fields return the stored
 * array, or 0 for num.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace response
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Response")]
    public class Response : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so it has no Specified flag and cannot be marked absent.
        /// </summary>
        private response.ResponseHeader _header;
        private byte[] _serialized_content = null;
        private int? _num;
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public response.ResponseHeader header
        {
            get { return _header; }
            set { _header = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serialized_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] serialized_content
        {
            get { return _serialized_content; }
            set { _serialized_content = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool serialized_contentSpecified
        {
          get { return _serialized_content != null; }
          // Setting true while the array is null leaves it null, so serialized_contentSpecified
          // stays false until an array is assigned.
          set { if (value == (_serialized_content == null)) _serialized_content = value ? this.serialized_content : (byte[])null; }
        }
        private bool ShouldSerializeserialized_content() { return serialized_contentSpecified; }
        private void Resetserialized_content() { serialized_contentSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            // num reads as 0 when absent; numSpecified tells an explicit 0 apart from a missing
            // value.
            get { return _num ?? default(int); }
            set { _num = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool numSpecified
        {
          get { return _num != null; }
          set { if (value == (_num == null)) _num = value ? this.num : default(int?); }
        }
        private bool ShouldSerializenum() { return numSpecified; }
        private void Resetnum() { numSpecified = false; }
  }
}
#pragma warning restore CS1591, CS0612, CS3021
