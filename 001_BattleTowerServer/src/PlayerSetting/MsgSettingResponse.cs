/*
 * Response message returning an info string, an eSettingResultType and an integer timeLeft as
 * protobuf-net fields 1 to 3. Each value sits in a nullable backing field where null marks it
 * absent. The getter then returns "", 0 or the enum default, and the Specified/ShouldSerialize
 * pair keeps absent fields off the wire. The three fields are independent: nothing here requires
 * any of them to be set, or one before another.
 */
namespace PlayerSetting
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSettingResponse")]
  public partial class MsgSettingResponse : global::ProtoBuf.IExtensible
  {
    public MsgSettingResponse() {}

    private string _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info
    {
      get { return _info ?? ""; }
      set { _info = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoSpecified
    {
      get { return _info != null; }
      set { if (value == (_info == null)) _info = value ? this.info : (string)null; }
    }
    private bool ShouldSerializeinfo() { return infoSpecified; }
    private void Resetinfo() { infoSpecified = false; }

    private PlayerSetting.eSettingResultType? _resultType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PlayerSetting.eSettingResultType resultType
    {
      get { return _resultType ?? default(PlayerSetting.eSettingResultType); }
      set { _resultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTypeSpecified
    {
      get { return _resultType != null; }
      set { if (value == (_resultType == null)) _resultType = value ? this.resultType : (PlayerSetting.eSettingResultType?)null; }
    }
    private bool ShouldSerializeresultType() { return resultTypeSpecified; }
    private void ResetresultType() { resultTypeSpecified = false; }

    /// <summary>
    /// timeLeft is written as a TwosComplement varint, so small non-negative values stay short
    /// while a negative value takes ten bytes.
    /// </summary>
    private int? _timeLeft;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timeLeft
    {
      // An unset timeLeft reads as 0, which cannot be told apart from an explicit 0 unless
      // timeLeftSpecified is checked.
      get { return _timeLeft ?? default(int); }
      set { _timeLeft = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeLeftSpecified
    {
      get { return _timeLeft != null; }
      // Assigning timeLeft directly also marks it present; clearing it needs timeLeftSpecified =
      // false or ResettimeLeft.
      set { if (value == (_timeLeft == null)) _timeLeft = value ? this.timeLeft : (int?)null; }
    }
    private bool ShouldSerializetimeLeft() { return timeLeftSpecified; }
    private void ResettimeLeft() { timeLeftSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
