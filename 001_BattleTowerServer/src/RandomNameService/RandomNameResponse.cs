/*
 * Response carrying an optional name string (tag 1), a RandomNameService.ResultType code (tag 2)
 * and an optional tips string (tag 3). Strings are written as length-prefixed UTF-8 and the enum
 * as a varint, each only when its field has been set.
 */
namespace RandomNameService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandomNameResponse")]
  public partial class RandomNameResponse : global::ProtoBuf.IExtensible
  {
    public RandomNameResponse() {}

    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      // Unset yields "", so check nameSpecified before treating an empty name as a real value.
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

    private RandomNameService.ResultType? _resultType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RandomNameService.ResultType resultType
    {
      // When resultType was not received, this returns the enum's zero member. Code that branches
      // on it cannot tell that case from a sent zero without resultTypeSpecified.
      get { return _resultType ?? default(RandomNameService.ResultType); }
      set { _resultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTypeSpecified
    {
      get { return _resultType != null; }
      set { if (value == (_resultType == null)) _resultType = value ? this.resultType : (RandomNameService.ResultType?)null; }
    }
    private bool ShouldSerializeresultType() { return resultTypeSpecified; }
    private void ResetresultType() { resultTypeSpecified = false; }

    private string _tips;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tips
    {
      get { return _tips ?? ""; }
      set { _tips = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipsSpecified
    {
      get { return _tips != null; }
      // Setting true on unset tips stores "", so an empty tips field is written. Setting true
      // again leaves existing text unchanged.
      set { if (value == (_tips == null)) _tips = value ? this.tips : (string)null; }
    }
    private bool ShouldSerializetips() { return tipsSpecified; }
    /// <summary>
    /// Invoked by protobuf-net to clear the field back to absent.
    /// </summary>
    private void Resettips() { tipsSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
