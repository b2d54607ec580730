/*
 * Protobuf-net message that pairs one integer type (tag 1) with one double value (tag 2), both
 * optional; MsgHeroResponse carries a repeated list of these. Each field lives in a nullable
 * backing field so that "absent" stays distinct from zero. The getter falls back to 0 and the
 * Specified flag reports presence. The private ShouldSerialize and Reset methods are found by name
 * by protobuf-net to skip or clear the field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace HeroService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArrtTypeAndValeBuf")]
    public class ArrtTypeAndValeBuf : global::ProtoBuf.IExtensible
    {
        public ArrtTypeAndValeBuf() {}
        
        private int? _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
          get { return _type != null; }
          // Acts only when the flag changes: setting true on an absent type stores the getter's
          // fallback 0, so a 0 is then written. Setting false nulls it, and setting the state it
          // already has does nothing.
          set { if (value == (_type == null)) _type = value ? this.type : (int?) null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }
        
        private double? _value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double value
        {
            get { return _value ?? default(double); }
            set { _value = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool valueSpecified
        {
          get { return _value != null; }
          set { if (value == (_value == null)) _value = value ? this.value : (double?) null; }
        }
        private bool ShouldSerializevalue() { return valueSpecified; }
        private void Resetvalue() { valueSpecified = false; }
        /// <summary>
        /// Holds fields with unknown tags read during deserialization so they are written back out;
        /// it is created only when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
