/*
 * Carries one SDK verification exchange as protobuf messages: the request sends an integer SDK
 * type, an optional verification string and a required account record, and the response returns a
 * result code, a text message and optional zone and account records. protobuf-net reads the member
 * attributes, so tag numbers rather than property names fix the wire format. Both classes keep
 * unknown fields in an extension object so they survive being decoded and encoded again.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace SDKVerify
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SDKVerifyRequest")]
  public class SDKVerifyRequest : global::ProtoBuf.IExtensible
  {
    public SDKVerifyRequest() {}
    
    private int _sdkType;
    /// <summary>
    /// Required, so there is no presence flag: a fresh request holds 0 and that value is always
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sdkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sdkType
    {
      get { return _sdkType; }
      set { _sdkType = value; }
    }
    private string _verifyInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"verifyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string verifyInfo
    {
      get { return _verifyInfo ?? string.Empty; }
      set { _verifyInfo = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool verifyInfoSpecified
    {
      get { return _verifyInfo != null; }
      // Only acts when the wanted state differs from the current one. Setting true on a null field
      // stores this.verifyInfo, which is "", so an empty string becomes present and is sent.
      // Setting false on a set field resets it to null.
      set { if (value == (_verifyInfo == null)) _verifyInfo = value ? this.verifyInfo : null; }
    }
    private void ResetverifyInfo() { verifyInfoSpecified = false; }
    private bool ShouldSerializeverifyInfo() { return verifyInfoSpecified; }
    private SDKVerify.AccountInfo _accountInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SDKVerify.AccountInfo accountInfo
    {
      get { return _accountInfo; }
      set { _accountInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Creates the store for unrecognised fields lazily, and only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SDKVerifyResponse")]
  public class SDKVerifyResponse : global::ProtoBuf.IExtensible
  {
    public SDKVerifyResponse() {}
    
    private eSDKVerifyResultType _resultType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eSDKVerifyResultType resultType
    {
      get { return _resultType; }
      set { _resultType = value; }
    }
    private string _msg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg
    {
      // There is no empty-string fallback here, so an unassigned msg reads as null.
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// Null by default; a null zone is left off the wire and reads back as null.
    /// </summary>
    private SDKVerify.ZoneInfo _lastZone = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastZone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(SDKVerify.ZoneInfo))]
    public SDKVerify.ZoneInfo lastZone
    {
      get { return _lastZone; }
      set { _lastZone = value; }
    }
    private SDKVerify.AccountInfo _accountInfo = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(SDKVerify.AccountInfo))]
    public SDKVerify.AccountInfo accountInfo
    {
      get { return _accountInfo; }
      set { _accountInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }  
}
