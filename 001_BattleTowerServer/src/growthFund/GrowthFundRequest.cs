/*
 * Carries a request made of an enum request kind and an unsigned request id, under tags 1 and 2.
 * Each value sits in a nullable field. The Specified properties both report and switch presence,
 * and protobuf-net reads them through the ShouldSerialize methods before writing.
 */
namespace growthFund
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GrowthFundRequest")]
  public partial class GrowthFundRequest : global::ProtoBuf.IExtensible
  {
    public GrowthFundRequest() {}

    private growthFund.EGrowthFundRequestType? _reqType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public growthFund.EGrowthFundRequestType reqType
    {
      // An unset reqType reads as the enum's zero value, which is also what an explicit zero reads
      // as.
      get { return _reqType ?? default(growthFund.EGrowthFundRequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (growthFund.EGrowthFundRequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private uint? _requestId;
    /// <summary>
    /// As a varint, a uint id up to 127 takes one byte, and the largest value, 4294967295, takes
    /// five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint requestId
    {
      get { return _requestId ?? default(uint); }
      set { _requestId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestIdSpecified
    {
      get { return _requestId != null; }
      // Turning presence on for an unset id stores 0, so a request id of 0 is then sent
      // explicitly.
      set { if (value == (_requestId == null)) _requestId = value ? this.requestId : (uint?)null; }
    }
    private bool ShouldSerializerequestId() { return requestIdSpecified; }
    private void ResetrequestId() { requestIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
