/*
 * Carries a reply with a bought count, an enum result code and a tips string, under tags 1 to 3.
 * Every field is optional: the backing stores start null, and the getters substitute 0, the enum's
 * zero member or an empty string. The ShouldSerialize methods make protobuf-net skip fields that
 * were never assigned. A receiver that must tell a real zero count from a missing one checks
 * boughtCountSpecified rather than the value.
 */
namespace growthFund
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GrowthFundResponse")]
  public partial class GrowthFundResponse : global::ProtoBuf.IExtensible
  {
    public GrowthFundResponse() {}

    private int? _boughtCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boughtCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int boughtCount
    {
      get { return _boughtCount ?? default(int); }
      set { _boughtCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool boughtCountSpecified
    {
      get { return _boughtCount != null; }
      set { if (value == (_boughtCount == null)) _boughtCount = value ? this.boughtCount : (int?)null; }
    }
    private bool ShouldSerializeboughtCount() { return boughtCountSpecified; }
    private void ResetboughtCount() { boughtCountSpecified = false; }

    private growthFund.EGrowthFundResultType? _resultType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public growthFund.EGrowthFundResultType resultType
    {
      get { return _resultType ?? default(growthFund.EGrowthFundResultType); }
      set { _resultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTypeSpecified
    {
      get { return _resultType != null; }
      // Example: setting resultTypeSpecified to false on a set value leaves the field null, the
      // getter then yields the zero member, and nothing is written for tag 2.
      set { if (value == (_resultType == null)) _resultType = value ? this.resultType : (growthFund.EGrowthFundResultType?)null; }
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
      set { if (value == (_tips == null)) _tips = value ? this.tips : (string)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by its name, and no code in this class calls it; it keeps an
    /// unassigned tips off the wire.
    /// </summary>
    private bool ShouldSerializetips() { return tipsSpecified; }
    private void Resettips() { tipsSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
