/*
 * Returns the outcome of a fortune-cat activity request: gold gained, a repeated list of getRecord
 * entries, a success flag and a tip message, on tags 1 to 4. The scalar fields use nullable
 * backing values with Specified and ShouldSerialize pairs, so an unset flag or amount is left off
 * the wire instead of being sent as false or 0. The list is always present and is written as one
 * tag-2 element per entry.
 */
namespace fortuneCatType
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonRspMsg")]
  public partial class ActivityCommonRspMsg : global::ProtoBuf.IExtensible
  {
    public ActivityCommonRspMsg() {}

    private int? _getGold;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"getGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int getGold
    {
      // An unset amount reads as 0. Because getGold is a signed varint, a negative value takes ten
      // bytes on the wire.
      get { return _getGold ?? default(int); }
      set { _getGold = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool getGoldSpecified
    {
      get { return _getGold != null; }
      set { if (value == (_getGold == null)) _getGold = value ? this.getGold : (int?)null; }
    }
    private bool ShouldSerializegetGold() { return getGoldSpecified; }
    private void ResetgetGold() { getGoldSpecified = false; }

    /// <summary>
    /// Created with the object and has no setter. Callers add entries to it, and deserializing adds
    /// each tag-2 element to this same instance. An empty list writes nothing, so the receiver also
    /// sees an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<fortuneCatType.getRecord> _getRecord = new global::System.Collections.Generic.List<fortuneCatType.getRecord>();
    [global::ProtoBuf.ProtoMember(2, Name=@"getRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<fortuneCatType.getRecord> getRecord
    {
      get { return _getRecord; }
    }

    private bool? _isSuccess;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      // An unset flag reads as false, so a reply missing tag 3 looks like a failure unless
      // isSuccessSpecified is checked.
      get { return _isSuccess ?? default(bool); }
      set { _isSuccess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isSuccessSpecified
    {
      get { return _isSuccess != null; }
      // Example: isSuccessSpecified = true on a fresh reply stores false, so tag 3 is then written
      // with false.
      set { if (value == (_isSuccess == null)) _isSuccess = value ? this.isSuccess : (bool?)null; }
    }
    private bool ShouldSerializeisSuccess() { return isSuccessSpecified; }
    private void ResetisSuccess() { isSuccessSpecified = false; }

    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      // Returns "" when no tip was set or received; tipMsgSpecified tells the two cases apart.
      get { return _tipMsg ?? ""; }
      set { _tipMsg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipMsgSpecified
    {
      get { return _tipMsg != null; }
      set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : (string)null; }
    }
    private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
    private void ResettipMsg() { tipMsgSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
