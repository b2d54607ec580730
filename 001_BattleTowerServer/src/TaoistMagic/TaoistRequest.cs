/*
 * Defines the protobuf-net request and response messages exchanged for TaoistMagic operations. A
 * request always carries a required request type; its id and upgrade count are optional and kept
 * as nullable values. A response always carries a required error code, plus an optional tip, an
 * optional integer and a list of TaoistInfo entries. For each optional field, the Specified
 * property, ShouldSerialize and Reset work only on whether the backing value is null; the getters
 * hide that null state behind 0 or an empty string. Both classes keep unknown wire fields in a
 * lazily created extension object.
 */
namespace TaoistMagic
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaoistRequest")]
  public class TaoistRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Not nullable, because field 1 is marked required: it is always written, even when it still
    /// holds the enum's default value.
    /// </summary>
    private TaoistRequestType _reqType;
    private int? _taoistId;
    private int? _upgradeCount;
    private global::ProtoBuf.IExtension extensionObject;
    public TaoistRequest() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TaoistRequestType reqType
    {
      get { return _reqType; }
      set { _reqType = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taoistId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int taoistId
    {
      get { return _taoistId ?? default(int); }
      set { _taoistId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool taoistIdSpecified
    {
      get { return _taoistId != null; }
      // Example: on a new request, setting taoistIdSpecified = true stores 0, and field 2 is then
      // written as 0; setting it to false again removes the field from the output.
      set { if (value == (_taoistId == null)) _taoistId = value ? this.taoistId : (int?)null; }
    }
    private bool ShouldSerializetaoistId() { return taoistIdSpecified; }
    private void ResettaoistId() { taoistIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"upgradeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upgradeCount
    {
      // A missing upgradeCount reads as 0, the same as an explicit 0; check upgradeCountSpecified
      // to tell the two apart.
      get { return _upgradeCount ?? default(int); }
      set { _upgradeCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool upgradeCountSpecified
    {
      get { return _upgradeCount != null; }
      set { if (value == (_upgradeCount == null)) _upgradeCount = value ? this.upgradeCount : (int?)null; }
    }
    /// <summary>
    /// Used by protobuf-net to decide whether to emit field 3; Reset clears the value back to null
    /// through the Specified setter.
    /// </summary>
    private bool ShouldSerializeupgradeCount() { return upgradeCountSpecified; }
    private void ResetupgradeCount() { upgradeCountSpecified = false; }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaoistResponse")]
  public class TaoistResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required like reqType, so a response always carries an error code on the wire.
    /// </summary>
    private ErrorCode_Taoist _errorCode;
    private string _resultTip;
    private int? _criticalRamdom;
    private readonly global::System.Collections.Generic.List<global::TaoistMagic.TaoistInfo> _taoistInfoList = new global::System.Collections.Generic.List<global::TaoistMagic.TaoistInfo>();
    private global::ProtoBuf.IExtension extensionObject;
    public TaoistResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCode_Taoist errorCode
    {
      get { return _errorCode; }
      set { _errorCode = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resultTip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resultTip
    {
      // The getter never returns null; an unset tip reads as an empty string while
      // resultTipSpecified stays false.
      get { return _resultTip ?? string.Empty; }
      set { _resultTip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTipSpecified
    {
      get { return _resultTip != null; }
      set { if (value == (_resultTip == null)) _resultTip = value ? this.resultTip : (string)null; }
    }
    private bool ShouldSerializeresultTip() { return resultTipSpecified; }
    private void ResetresultTip() { resultTipSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"criticalRamdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int criticalRamdom
    {
      // Field 3 is a plain varint, so negative values take ten bytes on the wire.
      get { return _criticalRamdom ?? default(int); }
      set { _criticalRamdom = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool criticalRamdomSpecified
    {
      get { return _criticalRamdom != null; }
      set { if (value == (_criticalRamdom == null)) _criticalRamdom = value ? this.criticalRamdom : (int?)null; }
    }
    private bool ShouldSerializecriticalRamdom() { return criticalRamdomSpecified; }
    private void ResetcriticalRamdom() { criticalRamdomSpecified = false; }

    /// <summary>
    /// Field 4 repeats once per entry; an empty list writes nothing, and reading appends to the
    /// same readonly list instance.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"taoistInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::TaoistMagic.TaoistInfo> taoistInfoList
    {
      get { return _taoistInfoList; }
    }
    /// <summary>
    /// Passes the field by ref so that Extensible can create and store the extension object on
    /// first use when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
