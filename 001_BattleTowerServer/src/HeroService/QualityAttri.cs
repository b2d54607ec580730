/*
 * Protobuf-net message pairing an integer type (tag 1) with beforeValue and afterValue doubles
 * (tags 2 and 3), all optional; MsgHeroResponse carries a list of these. Each field stores null
 * when absent, reads back as 0 and has a Specified flag plus ShouldSerialize and Reset hooks.
 * Through that flag alone a sent 0.0 is told apart from a missing value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace HeroService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QualityAttri")]
    public class QualityAttri : global::ProtoBuf.IExtensible
    {
        public QualityAttri() {}
        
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
          set { if (value == (_type == null)) _type = value ? this.type : (int?) null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }
        
        private double? _beforeValue;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"beforeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double beforeValue
        {
            get { return _beforeValue ?? default(double); }
            set { _beforeValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool beforeValueSpecified
        {
          get { return _beforeValue != null; }
          // Setting true when absent stores 0.0 so the field is written, and setting false drops
          // it. Setting the state it already has leaves the value untouched, so true on a present
          // field keeps its number.
          set { if (value == (_beforeValue == null)) _beforeValue = value ? this.beforeValue : (double?) null; }
        }
        private bool ShouldSerializebeforeValue() { return beforeValueSpecified; }
        private void ResetbeforeValue() { beforeValueSpecified = false; }
        
        /// <summary>
        /// Independent of beforeValue: either may be present alone, and nothing here checks or
        /// derives one from the other.
        /// </summary>
        private double? _afterValue;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"afterValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double afterValue
        {
            get { return _afterValue ?? default(double); }
            set { _afterValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool afterValueSpecified
        {
          get { return _afterValue != null; }
          set { if (value == (_afterValue == null)) _afterValue = value ? this.afterValue : (double?) null; }
        }
        private bool ShouldSerializeafterValue() { return afterValueSpecified; }
        private void ResetafterValue() { afterValueSpecified = false; }
        /// <summary>
        /// Stores fields with unknown tags from decoded input so they survive a re-serialize;
        /// created only on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
