namespace CommonSoulService {
  // RequestType and ResultType are declared once, in CommonSoul.pb.cs; this repeat stays out of the build.
#if COMMON_SOUL_OWN_ENUMS
  /// <summary>
  /// No member has value 0, so a default-initialised RequestType holds a value outside the enum.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
  public enum RequestType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_REFRESHSOUL")]
    REQ_REFRESHSOUL = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_EXCHANGESOUL")]
    REQ_EXCHANGESOUL = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"EXCHANGE", Value=3)]
    EXCHANGE = 3,
  }

  /// <summary>
  /// Results pair by request: 1 and 2 answer a refresh, 3 and 4 answer an exchange.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResultType")]
  public enum ResultType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"RES_REFRESHSOUL_SUCCESS")]
    RES_REFRESHSOUL_SUCCESS = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"RES_REFRESHSOUL_FAIL")]
    RES_REFRESHSOUL_FAIL = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"RES_EXCHANGESOUL_SUCCESS")]
    RES_EXCHANGESOUL_SUCCESS = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"RES_EXCHANGESOUL_FAIL")]
    RES_EXCHANGESOUL_FAIL = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=5)]
    SUCCESS = 5,
  }
#endif

  // Client to Server
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonSoulRequest")]
    public class CommonSoulRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Never initialised, so requestType must be assigned before sending. Its default 0 is not a
    /// RequestType member.
    /// </summary>
    private RequestType _requestType;
    /// <summary>
    /// Nullable, so each of these is written only after a value has been assigned.
    /// </summary>
    private uint? _soulItemId;
    private uint? _exchangeCount;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RequestType requestType
    {
      get { return _requestType; }
      set { _requestType = value; }
    }
    /// <summary>
    /// FixedSize writes a uint as four bytes regardless of size. For example, 5 takes 4 bytes here
    /// instead of 1 as a varint. Both ends must agree on this encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"soulItemId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint soulItemId
    {
      get { return _soulItemId ?? default(uint); }
      set { _soulItemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool soulItemIdSpecified
    {
      get { return _soulItemId != null; }
      set { if (value == (_soulItemId == null)) _soulItemId = value ? this.soulItemId : (uint?)null; }
    }
    /// <summary>
    /// The serializer consults ShouldSerialize members and skips a field while its backing value is
    /// null.
    /// </summary>
    private bool ShouldSerializesoulItemId() { return soulItemIdSpecified; }
    private void ResetsoulItemId() { soulItemIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exchangeCount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint exchangeCount
    {
      get { return _exchangeCount ?? default(uint); }
      set { _exchangeCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool exchangeCountSpecified
    {
      get { return _exchangeCount != null; }
      set { if (value == (_exchangeCount == null)) _exchangeCount = value ? this.exchangeCount : (uint?)null; }
    }
    private bool ShouldSerializeexchangeCount() { return exchangeCountSpecified; }
    private void ResetexchangeCount() { exchangeCountSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end Client to Server

  // Server to Client
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonSoulResponse")]
  public class CommonSoulResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// requestType and resultType are required and always written. tips and resultCount are written
    /// only when set.
    /// </summary>
    private RequestType _requestType;
    private ResultType _resultType;
    private string _tips;
    private uint? _resultCount;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RequestType requestType
    {
      get { return _requestType; }
      set { _requestType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ResultType resultType
    {
      get { return _resultType; }
      set { _resultType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tips
    {
      // Returns "" when absent; tipsSpecified tells whether text was actually sent.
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
    private bool ShouldSerializetips() { return tipsSpecified; }
    private void Resettips() { tipsSpecified = false; }

    /// <summary>
    /// Same four-byte fixed encoding as the request's counts, so changing the format on one side
    /// only corrupts the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resultCount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint resultCount
    {
      get { return _resultCount ?? default(uint); }
      set { _resultCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultCountSpecified
    {
      get { return _resultCount != null; }
      set { if (value == (_resultCount == null)) _resultCount = value ? this.resultCount : (uint?)null; }
    }
    private bool ShouldSerializeresultCount() { return resultCountSpecified; }
    private void ResetresultCount() { resultCountSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end Server to Client
}
