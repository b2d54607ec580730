/*
 * Holds the login reply: creation time, error text, nested guidance and plot messages, login type,
 * result type, server time and a version string. Scalar fields keep nullable backing values
 * exposed through Specified flags and ShouldSerialize hooks, so unset ones stay off the wire. The
 * two nested messages use plain null instead, with DefaultValue(null) marking null as their
 * default. Unknown tags read from the stream are kept in the extension object.
 */
namespace GameLogin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameLoginResponse")]
  public partial class GameLoginResponse : global::ProtoBuf.IExtensible
  {
    public GameLoginResponse() {}

    /// <summary>
    /// This is a 32-bit field, unlike the 64-bit serverTime at tag 7, so it cannot carry values
    /// beyond int.MaxValue.
    /// </summary>
    private int? _createTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int createTime
    {
      get { return _createTime ?? default(int); }
      set { _createTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool createTimeSpecified
    {
      get { return _createTime != null; }
      set { if (value == (_createTime == null)) _createTime = value ? this.createTime : (int?)null; }
    }
    private bool ShouldSerializecreateTime() { return createTimeSpecified; }
    private void ResetcreateTime() { createTimeSpecified = false; }

    private string _error;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string error
    {
      // An unset error reads as an empty string; errorSpecified tells whether the field was sent
      // at all.
      get { return _error ?? ""; }
      set { _error = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool errorSpecified
    {
      get { return _error != null; }
      set { if (value == (_error == null)) _error = value ? this.error : (string)null; }
    }
    private bool ShouldSerializeerror() { return errorSpecified; }
    private void Reseterror() { errorSpecified = false; }

    /// <summary>
    /// A nested message with no Specified flag: null means absent and is not written. A reader
    /// receives null when the field is missing, so callers must check for null before use.
    /// </summary>
    private GuidanceService.GuidanceResponse _guidance = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guidance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuidanceService.GuidanceResponse guidance
    {
      get { return _guidance; }
      set { _guidance = value; }
    }

    private GameLogin.eGameLoginType? _loginType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GameLogin.eGameLoginType loginType
    {
      get { return _loginType ?? default(GameLogin.eGameLoginType); }
      set { _loginType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool loginTypeSpecified
    {
      get { return _loginType != null; }
      set { if (value == (_loginType == null)) _loginType = value ? this.loginType : (GameLogin.eGameLoginType?)null; }
    }
    private bool ShouldSerializeloginType() { return loginTypeSpecified; }
    private void ResetloginType() { loginTypeSpecified = false; }

    /// <summary>
    /// Follows the same null-means-absent rule as guidance. Assigning a PlotResponse adds it to the
    /// output, and assigning null removes it again.
    /// </summary>
    private PlotView.PlotResponse _plot = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"plot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlotView.PlotResponse plot
    {
      get { return _plot; }
      set { _plot = value; }
    }

    private GameLogin.eLoginResultType? _resultType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GameLogin.eLoginResultType resultType
    {
      // Unset reads as the enum's zero value, so a reply with no result looks the same as one
      // carrying the zero member unless resultTypeSpecified is checked.
      get { return _resultType ?? default(GameLogin.eLoginResultType); }
      set { _resultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTypeSpecified
    {
      get { return _resultType != null; }
      set { if (value == (_resultType == null)) _resultType = value ? this.resultType : (GameLogin.eLoginResultType?)null; }
    }
    private bool ShouldSerializeresultType() { return resultTypeSpecified; }
    private void ResetresultType() { resultTypeSpecified = false; }

    private long? _serverTime;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long serverTime
    {
      // Held as a 64-bit long and written as a varint, so negative values cost ten bytes while
      // small positive ones stay short.
      get { return _serverTime ?? default(long); }
      set { _serverTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool serverTimeSpecified
    {
      get { return _serverTime != null; }
      set { if (value == (_serverTime == null)) _serverTime = value ? this.serverTime : (long?)null; }
    }
    private bool ShouldSerializeserverTime() { return serverTimeSpecified; }
    private void ResetserverTime() { serverTimeSpecified = false; }

    private string _version;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      get { return _version ?? ""; }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      // Setting this to true on an unset version stores the getter's empty string, so the field is
      // then sent with zero length.
      set { if (value == (_version == null)) _version = value ? this.version : (string)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
