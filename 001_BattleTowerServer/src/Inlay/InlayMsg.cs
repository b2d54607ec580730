/*
 * Defines the wire contracts for a gem inlay exchange. The request names an inlay operation type
 * and may add a role id, a gem id and a slot number. The response echoes the type with a result
 * code and a role id. Optional fields use nullable backing values with Specified flags, so the
 * serializer writes only fields that were assigned. Each message keeps unknown tags in its
 * extension object, where they survive a round trip.
 */
namespace Inlay {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgInlayRequest")]
  public class MsgInlayRequest : global::ProtoBuf.IExtensible
  {
    public MsgInlayRequest() {}
    
    private EInlayType _type;
    /// <summary>
    /// Required tag, so it is always written, even at the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EInlayType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _roleId = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
      // An unassigned role id reads as empty text; roleIdSpecified tells whether one was actually
      // sent.
      get { return _roleId ?? string.Empty;}
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return this._roleId != null; }
      set
      {
        if (value == (this._roleId == null)) this._roleId = value ? this.roleId : (string) null;
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }
    
    private int? _GemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"GemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GemId
    {
      // Reads 0 when unset. Assigning 0 still counts as specified and writes tag 3.
      get { return this._GemId ?? default(int); }
      set { this._GemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool GemIdSpecified
    {
      get { return this._GemId != null; }
      set
      {
        // Setting true on an unset gem id stores 0, and setting false makes it null so the tag is
        // skipped. Setting the flag to its current state changes nothing.
        if (value == (this._GemId == null)) this._GemId = value ? this.GemId : (int?) null;
      }
    }
    private bool ShouldSerializeGemId() { return GemIdSpecified; }
    private void ResetGemId() { GemIdSpecified = false; }

    private int? _GemSolt;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"GemSolt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GemSolt
    {
      // Follows the same unset-reads-as-0 rule as GemId, for tag 4. Only GemSoltSpecified shows
      // whether a slot was sent.
      get { return this._GemSolt ?? default(int); }
      set { this._GemSolt = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool GemSoltSpecified
    {
      get { return this._GemSolt != null; }
      set
      {
        if (value == (this._GemSolt == null)) this._GemSolt = value ? this.GemSolt : (int?) null;
      }
    }
    private bool ShouldSerializeGemSolt() { return GemSoltSpecified; }
    private void ResetGemSolt() { GemSoltSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgInlayResponse")]
  public class MsgInlayResponse : global::ProtoBuf.IExtensible
  {
    public MsgInlayResponse() {}
    
    private EInlayType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EInlayType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private InlayResult? _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public InlayResult result
    {
      // A response without tag 2 reads as InlaySuccess rather than as the enum's zero value. Code
      // that must know whether a result was really sent has to check resultSpecified.
      get { return this._result ?? InlayResult.InlaySuccess; }
      set { this._result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return this._result != null; }
      set
      {
        // Setting true on an unset result stores InlaySuccess, the getter's fallback, which is
        // then written explicitly.
        if (value == (this._result == null)) this._result = value ? this.result : (InlayResult?) null;
      }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }
    
    private string _roleId = default(string);
    /// <summary>
    /// The response carries its role id under tag 3, while the request uses tag 2; the two messages
    /// number their fields independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
      get { return _roleId ?? string.Empty;}
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return this._roleId != null; }
      set
      {
        if (value == (this._roleId == null)) this._roleId = value ? this.roleId : (string) null;
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
