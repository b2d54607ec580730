/*
 * Returns a plain group-competition reply: an optional GCResultType on tag 1 and an optional tips
 * string on tag 2. Both use nullable backing fields, so ShouldSerialize skips whichever one was
 * never set, and the Specified properties expose that presence.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonRsp")]
  public partial class CommonRsp : global::ProtoBuf.IExtensible
  {
    public CommonRsp() {}

    private groupCompetition.GCResultType? _resultType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCResultType resultType
    {
      // An unset result reads as the enum's default member and cannot be told from an explicit one
      // without resultTypeSpecified.
      get { return _resultType ?? default(groupCompetition.GCResultType); }
      set { _resultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTypeSpecified
    {
      get { return _resultType != null; }
      set { if (value == (_resultType == null)) _resultType = value ? this.resultType : (groupCompetition.GCResultType?)null; }
    }
    private bool ShouldSerializeresultType() { return resultTypeSpecified; }
    private void ResetresultType() { resultTypeSpecified = false; }

    private string _tips;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tips
    {
      // Never null: an absent tips field reads as "".
      get { return _tips ?? ""; }
      set { _tips = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipsSpecified
    {
      get { return _tips != null; }
      // Example: tips = "x", then tipsSpecified = false, stores null, so the getter returns "" and
      // tag 2 is skipped. Setting tipsSpecified = true afterward stores "", not "x".
      set { if (value == (_tips == null)) _tips = value ? this.tips : (string)null; }
    }
    private bool ShouldSerializetips() { return tipsSpecified; }
    private void Resettips() { tipsSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
