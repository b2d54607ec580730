/*
 * Carries a gift code use request as a protobuf message with an optional code string and an
 * optional request type. Both fields keep nullable backing values: the getters return an empty
 * string or the enum's zero value when unset. The Specified flags and the ShouldSerialize and
 * Reset hooks control whether each field is written.
 */
namespace GiftCode
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseGiftCodeReqMsg")]
  public partial class UseGiftCodeReqMsg : global::ProtoBuf.IExtensible
  {
    public UseGiftCodeReqMsg() {}

    private string _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string code
    {
      get { return _code ?? ""; }
      set { _code = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool codeSpecified
    {
      get { return _code != null; }
      // Changes presence only when it differs from the current state, so setting true on an
      // already-set code keeps that code rather than blanking it.
      set { if (value == (_code == null)) _code = value ? this.code : (string)null; }
    }
    private bool ShouldSerializecode() { return codeSpecified; }
    private void Resetcode() { codeSpecified = false; }

    private GiftCode.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GiftCode.RequestType reqType
    {
      // Returns the enum's zero value when reqType is absent.
      get { return _reqType ?? default(GiftCode.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (GiftCode.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
