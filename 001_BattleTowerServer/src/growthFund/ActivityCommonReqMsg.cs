/*
 * Holds three optional integer-coded request fields: a config id and two enum values, sent as
 * protobuf varints under tags 1 to 3. Each field has a nullable backing store, so an explicit zero
 * or first enum member can be told apart from an absent one. The getters hide that difference by
 * returning the type default. A reader who needs to know whether the sender set a field must check
 * the matching Specified property.
 */
namespace limitHeroType
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonReqMsg")]
  public partial class ActivityCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public ActivityCommonReqMsg() {}

    private int? _boxCfgId;
    /// <summary>
    /// TwosComplement means a plain varint, not zigzag, so a negative boxCfgId such as -1 takes ten
    /// bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boxCfgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int boxCfgId
    {
      get { return _boxCfgId ?? default(int); }
      set { _boxCfgId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool boxCfgIdSpecified
    {
      get { return _boxCfgId != null; }
      // Example: with _boxCfgId null, setting true stores 0 and the field is then written; setting
      // false drops it back to null and it is skipped.
      set { if (value == (_boxCfgId == null)) _boxCfgId = value ? this.boxCfgId : (int?)null; }
    }
    private bool ShouldSerializeboxCfgId() { return boxCfgIdSpecified; }
    private void ResetboxCfgId() { boxCfgIdSpecified = false; }

    private limitHeroType.GambleType? _gambleType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gambleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public limitHeroType.GambleType gambleType
    {
      get { return _gambleType ?? default(limitHeroType.GambleType); }
      set { _gambleType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gambleTypeSpecified
    {
      get { return _gambleType != null; }
      set { if (value == (_gambleType == null)) _gambleType = value ? this.gambleType : (limitHeroType.GambleType?)null; }
    }
    private bool ShouldSerializegambleType() { return gambleTypeSpecified; }
    private void ResetgambleType() { gambleTypeSpecified = false; }

    private limitHeroType.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public limitHeroType.RequestType reqType
    {
      get { return _reqType ?? default(limitHeroType.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (limitHeroType.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps fields this contract does not know, so they survive a read and a re-write; the store
    /// is created only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
