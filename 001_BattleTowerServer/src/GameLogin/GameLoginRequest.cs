/*
 * Describes a login request as a protobuf message with seven optional fields: account id, a client
 * info string, login type, nick, password, sex and zone id. Each field pairs a nullable backing
 * value with a Specified flag and ShouldSerialize and Reset hooks. As a result, only assigned
 * fields are written, and a reader can tell an absent field from one set to its default. The text
 * in clientInfoJson is carried as a plain string; nothing here parses it.
 */
namespace GameLogin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameLoginRequest")]
  public partial class GameLoginRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Deserialization creates instances through this parameterless constructor and then fills
    /// fields from the stream, so fields that were not received stay null.
    /// </summary>
    public GameLoginRequest() {}

    private string _accountId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string accountId
    {
      get { return _accountId ?? ""; }
      set { _accountId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool accountIdSpecified
    {
      get { return _accountId != null; }
      // Assigning null to accountId through the main setter also clears presence, just like
      // setting this flag to false.
      set { if (value == (_accountId == null)) _accountId = value ? this.accountId : (string)null; }
    }
    private bool ShouldSerializeaccountId() { return accountIdSpecified; }
    private void ResetaccountId() { accountIdSpecified = false; }

    private string _clientInfoJson;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"clientInfoJson", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string clientInfoJson
    {
      get { return _clientInfoJson ?? ""; }
      set { _clientInfoJson = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool clientInfoJsonSpecified
    {
      get { return _clientInfoJson != null; }
      set { if (value == (_clientInfoJson == null)) _clientInfoJson = value ? this.clientInfoJson : (string)null; }
    }
    private bool ShouldSerializeclientInfoJson() { return clientInfoJsonSpecified; }
    private void ResetclientInfoJson() { clientInfoJsonSpecified = false; }

    private GameLogin.eGameLoginType? _loginType;
    /// <summary>
    /// TwosComplement writes the enum as a plain varint, so a negative enum value would take ten
    /// bytes. Tag 3 must match the schema used by the other side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    private string _nick;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string nick
    {
      get { return _nick ?? ""; }
      set { _nick = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nickSpecified
    {
      get { return _nick != null; }
      set { if (value == (_nick == null)) _nick = value ? this.nick : (string)null; }
    }
    private bool ShouldSerializenick() { return nickSpecified; }
    private void Resetnick() { nickSpecified = false; }

    private string _password;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string password
    {
      get { return _password ?? ""; }
      set { _password = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool passwordSpecified
    {
      get { return _password != null; }
      set { if (value == (_password == null)) _password = value ? this.password : (string)null; }
    }
    private bool ShouldSerializepassword() { return passwordSpecified; }
    private void Resetpassword() { passwordSpecified = false; }

    private int? _sex;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sex
    {
      // An unset int reads back as 0, so a request that omits sex looks the same as one that sends
      // 0 unless sexSpecified is checked.
      get { return _sex ?? default(int); }
      set { _sex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sexSpecified
    {
      get { return _sex != null; }
      // For value types this flag is the only way back to absent. Setting it false nulls the
      // backing field, while setting it true on an unset field stores 0.
      set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
    }
    private bool ShouldSerializesex() { return sexSpecified; }
    private void Resetsex() { sexSpecified = false; }

    private int? _zoneId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"zoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zoneId
    {
      // A negative zone id is valid for the type but costs ten bytes on the wire under
      // TwosComplement.
      get { return _zoneId ?? default(int); }
      set { _zoneId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool zoneIdSpecified
    {
      get { return _zoneId != null; }
      set { if (value == (_zoneId == null)) _zoneId = value ? this.zoneId : (int?)null; }
    }
    private bool ShouldSerializezoneId() { return zoneIdSpecified; }
    private void ResetzoneId() { zoneIdSpecified = false; }

    /// <summary>
    /// Holds fields whose tags this class does not declare, so they survive a read and rewrite
    /// instead of being dropped. The object is created only when createIfMissing is passed as true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
