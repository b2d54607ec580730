/*
 * Defines the saloon service messages: a two-float Position, a request naming a request type, a
 * saloon type and an optional position, and a response that echoes the request type with a success
 * flag and an optional tip text. Each class keeps unrecognised fields in an extension object so
 * they pass through a decode and re-encode.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace saloonService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Position")]
  public class Position : global::ProtoBuf.IExtensible
  {
    public Position() {}
    
    private float _x;
    /// <summary>
    /// Both coordinates are required and written as four-byte floats, so a fresh Position sends (0,
    /// 0).
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x; }
      set { _x = value; }
    }
    private float _y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y; }
      set { _y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonReqMsg")]
  public class CommonReqMsg : global::ProtoBuf.IExtensible
  {
    public CommonReqMsg() {}
    
    private saloonService.RequestType _reqType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public saloonService.RequestType reqType
    {
      get { return _reqType; }
      set { _reqType = value; }
    }
    private saloonService.SaloonType _saloonType;
    /// <summary>
    /// Required enum, written as a varint of its underlying value even when that value is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"saloonType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public saloonService.SaloonType saloonType
    {
      get { return _saloonType; }
      set { _saloonType = value; }
    }
    /// <summary>
    /// Null by default and then left off the wire; when the sender omits it, a receiver gets null,
    /// not a zero Position.
    /// </summary>
    private saloonService.Position _position = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(saloonService.Position))]
    public saloonService.Position position
    {
      get { return _position; }
      set { _position = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonRspMsg")]
  public class CommonRspMsg : global::ProtoBuf.IExtensible
  {
    public CommonRspMsg() {}
    
    private saloonService.RequestType _reqType;
    /// <summary>
    /// Required and always written; it uses the same RequestType enum as the request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public saloonService.RequestType reqType
    {
      get { return _reqType; }
      set { _reqType = value; }
    }
    private bool _success;
    /// <summary>
    /// Required bool, so false is written explicitly instead of being left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      // Reads "" when absent; setting tipMsgSpecified to false or assigning null drops it from the
      // response.
      get { return _tipMsg ?? string.Empty; }
      set { _tipMsg = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipMsgSpecified
    {
      get { return _tipMsg != null; }
      // Setting true on a null tip stores "", so an empty tip is sent; false on a set tip clears
      // it; matching the current state does nothing.
      set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : null; }
    }
    private void ResettipMsg() { tipMsgSpecified = false; }
    private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The unknown-field holder is only built here when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }  
}
