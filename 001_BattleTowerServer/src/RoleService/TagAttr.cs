/*
 * Holds one typed attribute value: an integer attrType paired with a double attrValue, both
 * optional. Each has a nullable backing field, a getter that falls back to 0, and Specified,
 * ShouldSerialize and Reset members. protobuf-net uses these to write each field only when it has
 * been set.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;
namespace RoleService
{
    [Serializable, ProtoContract(Name="TagAttr")]
    public class TagAttr : IExtensible
    {
        private        int? _attrType;
        private        double? _attrValue;
        private IExtension extensionObject;
    
        [ProtoMember(1, IsRequired = false, Name="attrType", DataFormat = DataFormat.TwosComplement)]
        public int attrType
        {
            // An unset field also returns type 0; check attrTypeSpecified to tell the two apart.
            get { return _attrType ?? default(int); }
            set { _attrType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attrTypeSpecified
        {
            get { return _attrType != null; }
            set { if (value == (_attrType == null))_attrType = value ? attrType : (int?)null; }
        }
        private bool ShouldSerializeattrType() { return attrTypeSpecified; }
        private void ResetattrType() { attrTypeSpecified = false; }
    
        [ProtoMember(2, IsRequired = false, Name="attrValue", DataFormat = DataFormat.TwosComplement)]
        public double attrValue
        {
            get { return _attrValue ?? default(double); }
            set { _attrValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attrValueSpecified
        {
            get { return _attrValue != null; }
            // Setting true on an unset value stores 0.0; setting false clears it to null, so it is
            // no longer written.
            set { if (value == (_attrValue == null))_attrValue = value ? attrValue : (double?)null; }
        }
        private bool ShouldSerializeattrValue() { return attrValueSpecified; }
        private void ResetattrValue() { attrValueSpecified = false; }
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
