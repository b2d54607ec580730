/*
 * Defines a protobuf-net reply with an optional eMagicResultType at tag 1 and an optional text at
 * tag 2. Both use null to mean absent, so only assigned fields are sent. The getters fall back to
 * the enum's 0 value or an empty string.
 */
namespace MagicService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgMagicResponse")]
  public partial class MsgMagicResponse : global::ProtoBuf.IExtensible
  {
    public MsgMagicResponse() {}

    /// <summary>
    /// An unset result reads as the enum's 0 value; check eMagicResultTypeSpecified to tell a
    /// missing result from one that was sent as 0.
    /// </summary>
    private MagicService.eMagicResultType? _eMagicResultType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eMagicResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MagicService.eMagicResultType eMagicResultType
    {
      get { return _eMagicResultType ?? default(MagicService.eMagicResultType); }
      set { _eMagicResultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eMagicResultTypeSpecified
    {
      get { return _eMagicResultType != null; }
      // Turning presence on while unset stores that 0 value so it is sent; turning it off drops
      // whatever result was set.
      set { if (value == (_eMagicResultType == null)) _eMagicResultType = value ? this.eMagicResultType : (MagicService.eMagicResultType?)null; }
    }
    private bool ShouldSerializeeMagicResultType() { return eMagicResultTypeSpecified; }
    private void ReseteMagicResultType() { eMagicResultTypeSpecified = false; }

    private string _resultTip;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resultTip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resultTip
    {
      get { return _resultTip ?? ""; }
      set { _resultTip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTipSpecified
    {
      get { return _resultTip != null; }
      // Clearing resultTipSpecified discards the text; setting it while unset stores "", so an
      // empty tip goes out.
      set { if (value == (_resultTip == null)) _resultTip = value ? this.resultTip : (string)null; }
    }
    private bool ShouldSerializeresultTip() { return resultTipSpecified; }
    private void ResetresultTip() { resultTipSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
