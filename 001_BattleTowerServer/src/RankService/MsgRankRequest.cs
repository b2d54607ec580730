/*
 * Rank request with an int rankType (tag 1), an ERankRequestType requestType (tag 2) and a userId
 * string (tag 3), all optional. rankType is a plain int rather than an enum, so any integer passes
 * through without a check.
 */
namespace RankService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRankRequest")]
  public partial class MsgRankRequest : global::ProtoBuf.IExtensible
  {
    public MsgRankRequest() {}

    private int? _rankType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankType
    {
      // Returns 0 when the request omitted rankType.
      get { return _rankType ?? default(int); }
      set { _rankType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankTypeSpecified
    {
      get { return _rankType != null; }
      set { if (value == (_rankType == null)) _rankType = value ? this.rankType : (int?)null; }
    }
    private bool ShouldSerializerankType() { return rankTypeSpecified; }
    private void ResetrankType() { rankTypeSpecified = false; }

    private RankService.ERankRequestType? _requestType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RankService.ERankRequestType requestType
    {
      get { return _requestType ?? default(RankService.ERankRequestType); }
      set { _requestType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestTypeSpecified
    {
      get { return _requestType != null; }
      // This setter changes state only when the request differs from the current one. Assigning
      // true keeps an existing requestType, and on an unset field it stores the enum's default so
      // that value is sent.
      set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (RankService.ERankRequestType?)null; }
    }
    private bool ShouldSerializerequestType() { return requestTypeSpecified; }
    private void ResetrequestType() { requestTypeSpecified = false; }

    private string _userId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      // Null and absent are the same here: assigning null to userId clears the field, and it is no
      // longer serialized.
      get { return _userId ?? ""; }
      set { _userId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return _userId != null; }
      set { if (value == (_userId == null)) _userId = value ? this.userId : (string)null; }
    }
    /// <summary>
    /// Tag 3 is skipped when userId was never assigned, so decoding with this class then yields "".
    /// </summary>
    private bool ShouldSerializeuserId() { return userIdSpecified; }
    private void ResetuserId() { userIdSpecified = false; }

    /// <summary>
    /// Holds wire fields not declared above, keeping them across a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
