/*
 * Defines the request message, which has a single optional bytes field, serialized_content (tag
 * 1). Presence is judged by null: the field is written only while the array is non-null, and it is
 * written even when the array is empty.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace request
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestBody")]
    public class RequestBody : global::ProtoBuf.IExtensible
    {
        private byte[] _serialized_content = null;
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"serialized_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
          // Setting false clears the array. Setting true while the array is null leaves it null,
          // because the getter it copies from returns that null.
          set { if (value == (_serialized_content == null)) _serialized_content = value ? this.serialized_content : (byte[])null; }
        }
        private bool ShouldSerializeserialized_content() { return serialized_contentSpecified; }
        private void Resetserialized_content() { serialized_contentSpecified = false; }

    }
}

#pragma warning restore CS1591, CS0612, CS3021
