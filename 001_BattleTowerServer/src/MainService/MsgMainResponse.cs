/*
 * Defines a protobuf-net reply with a repeated list of TagCfgBuyCoin entries at tag 1 and an
 * optional result enum at tag 2. It also has three optional nested messages: a MsgMainRequest at
 * tag 3, and single TagCfgBuyCoin and TagCfgBuyPower entries at tags 4 and 5. The list is always
 * present but may be empty. The nested messages are left null, and are not written, when unused.
 */
namespace MainService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgMainResponse")]
  public partial class MsgMainResponse : global::ProtoBuf.IExtensible
  {
    public MsgMainResponse() {}

    /// <summary>
    /// The list is never null and cannot be replaced; reading appends entries, and an empty list
    /// writes nothing for tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MainService.TagCfgBuyCoin> _allTagCfgBuyCoin = new global::System.Collections.Generic.List<MainService.TagCfgBuyCoin>();
    [global::ProtoBuf.ProtoMember(1, Name=@"allTagCfgBuyCoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MainService.TagCfgBuyCoin> allTagCfgBuyCoin
    {
      get { return _allTagCfgBuyCoin; }
    }

    private MainService.EMainResultType? _eMainResultType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eMainResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainService.EMainResultType eMainResultType
    {
      // An unset result reads as the enum's 0 value and is not sent; eMainResultTypeSpecified
      // tells it apart from an explicit 0.
      get { return _eMainResultType ?? default(MainService.EMainResultType); }
      set { _eMainResultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eMainResultTypeSpecified
    {
      get { return _eMainResultType != null; }
      set { if (value == (_eMainResultType == null)) _eMainResultType = value ? this.eMainResultType : (MainService.EMainResultType?)null; }
    }
    private bool ShouldSerializeeMainResultType() { return eMainResultTypeSpecified; }
    private void ReseteMainResultType() { eMainResultTypeSpecified = false; }

    /// <summary>
    /// Null leaves tag 3 out; when set, the whole request message is nested inside this reply.
    /// </summary>
    private MainService.MsgMainRequest _request = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"request", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MainService.MsgMainRequest request
    {
      get { return _request; }
      set { _request = value; }
    }

    /// <summary>
    /// Tag 4 holds one entry, separate from the tag 1 list; filling one does not affect the other.
    /// </summary>
    private MainService.TagCfgBuyCoin _tagCfgBuyCoin = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tagCfgBuyCoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MainService.TagCfgBuyCoin tagCfgBuyCoin
    {
      get { return _tagCfgBuyCoin; }
      set { _tagCfgBuyCoin = value; }
    }

    private MainService.TagCfgBuyPower _tagCfgBuyPower = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tagCfgBuyPower", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MainService.TagCfgBuyPower tagCfgBuyPower
    {
      get { return _tagCfgBuyPower; }
      set { _tagCfgBuyPower = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
