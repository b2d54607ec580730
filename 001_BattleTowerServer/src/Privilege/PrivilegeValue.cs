/*
 * One privilege entry made of three optional strings, chargeType, name and value, under tags 1 to
 * 3; PrivilegeProperty.kv holds a list of these. Each string is sent only when its backing field
 * is non-null.
 */
namespace Privilege
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivilegeValue")]
  public partial class PrivilegeValue : global::ProtoBuf.IExtensible
  {
    public PrivilegeValue() {}

    private string _chargeType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chargeType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chargeType
    {
      // Unset reads as "", so an empty chargeType and a missing one look the same unless
      // chargeTypeSpecified is checked.
      get { return _chargeType ?? ""; }
      set { _chargeType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool chargeTypeSpecified
    {
      get { return _chargeType != null; }
      set { if (value == (_chargeType == null)) _chargeType = value ? this.chargeType : (string)null; }
    }
    private bool ShouldSerializechargeType() { return chargeTypeSpecified; }
    private void ResetchargeType() { chargeTypeSpecified = false; }

    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name ?? ""; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// The property is named value, so inside its setter, value means the incoming argument and
    /// _value is the field. The Specified setter below uses this.value to read the property.
    /// </summary>
    private string _value;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string value
    {
      get { return _value ?? ""; }
      set { _value = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool valueSpecified
    {
      get { return _value != null; }
      // Here the bare value is the bool argument. Turning it on while unset copies this.value,
      // which is "", into the field.
      set { if (value == (_value == null)) _value = value ? this.value : (string)null; }
    }
    private bool ShouldSerializevalue() { return valueSpecified; }
    private void Resetvalue() { valueSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
