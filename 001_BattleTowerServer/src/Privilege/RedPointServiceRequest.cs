/*
 * Request with three optional fields: a free-form extraInfo string (tag 1), an int id (tag 2) and
 * a RedPointService.RequestType (tag 3). Each field sits behind a nullable or null-able backing
 * field, so the serializer writes only the ones that were assigned.
 */
namespace RedPointService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPointServiceRequest")]
  public partial class RedPointServiceRequest : global::ProtoBuf.IExtensible
  {
    public RedPointServiceRequest() {}

    private string _extraInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"extraInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string extraInfo
    {
      // Returns "" when unset; extraInfoSpecified reports whether the field will be written.
      get { return _extraInfo ?? ""; }
      set { _extraInfo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool extraInfoSpecified
    {
      get { return _extraInfo != null; }
      set { if (value == (_extraInfo == null)) _extraInfo = value ? this.extraInfo : (string)null; }
    }
    private bool ShouldSerializeextraInfo() { return extraInfoSpecified; }
    private void ResetextraInfo() { extraInfoSpecified = false; }

    private int? _id;
    /// <summary>
    /// TwosComplement writes the int as a plain varint. A negative id therefore takes ten bytes on
    /// the wire, while small non-negative ids take one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// This RequestType is RedPointService's own enum, a different type from
    /// activityDateType.RequestType despite the shared name.
    /// </summary>
    private RedPointService.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RedPointService.RequestType reqType
    {
      get { return _reqType ?? default(RedPointService.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (RedPointService.RequestType?)null; }
    }
    /// <summary>
    /// Tag 3 is skipped when unset, so decoding with this class yields the enum's default member,
    /// the same as an explicitly sent zero.
    /// </summary>
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
