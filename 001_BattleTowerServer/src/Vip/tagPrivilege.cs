/*
 * Defines a key/value pair of optional ints for protobuf-net. Each int has a nullable backing
 * field, so presence is tracked apart from the value, which reads as 0 when absent.
 */
using System;
using ProtoBuf;

namespace Vip
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"tagPrivilege")]
    public class tagPrivilege : global::ProtoBuf.IExtensible
    {
        private int? _key = null;
        private int? _value = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int key
        {
            get { return _key ?? default(int); }
            set { _key = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool keySpecified
        {
          get { return _key != null; }
          // Acts only when the request changes presence: with _key null, true stores 0, and with a
          // key set, false clears it to null so it is not serialized.
          set { if (value == (_key == null)) _key = value ? this.key : (int?)null; }
        }
        private bool ShouldSerializekey() { return keySpecified; }
        private void Resetkey() { keySpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value ?? default(int); }
            // Inside this setter, value is the incoming int, so _value takes it directly.
            set { _value = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool valueSpecified
        {
          get { return _value != null; }
          // Here value is the bool parameter while this.value reads the int property; enabling
          // with nothing stored writes 0, and disabling clears it.
          set { if (value == (_value == null)) _value = value ? this.value : (int?)null; }
        }
        /// <summary>
        /// These methods are matched to the property by name, so renaming the property without
        /// renaming them changes what is written.
        /// </summary>
        private bool ShouldSerializevalue() { return valueSpecified; }
        private void Resetvalue() { valueSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
