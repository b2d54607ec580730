/*
 * Defines one mail entry as a protobuf-net message of eleven optional fields at tags 1 to 11: nine
 * strings, two bools at tags 6 and 7, and a 64-bit sendTime at tag 8. Every value sits in a
 * nullable or reference-typed field where null means absent, and the getter hides that behind "",
 * false or 0. The Specified, ShouldSerialize and Reset members all read or clear that same field,
 * so they decide together what protobuf-net writes. Fields the contract does not name are kept in
 * extensionObject across a round trip.
 */
namespace EmailProtos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailInfo")]
  public partial class EmailInfo : global::ProtoBuf.IExtensible
  {
    public EmailInfo() {}

    /// <summary>
    /// As with every optional string here, null means the field was not sent and will not be
    /// written. Assigning "" makes it present with length 0.
    /// </summary>
    private string _checkIcon;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"checkIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string checkIcon
    {
      get { return _checkIcon ?? ""; }
      set { _checkIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool checkIconSpecified
    {
      get { return _checkIcon != null; }
      // Worked case: when _checkIcon is null, setting checkIconSpecified to true reads the
      // getter's "" and stores it, so the field becomes present. Setting true again does nothing,
      // because the test compares against the current null state.
      set { if (value == (_checkIcon == null)) _checkIcon = value ? this.checkIcon : (string)null; }
    }
    private bool ShouldSerializecheckIcon() { return checkIconSpecified; }
    private void ResetcheckIcon() { checkIconSpecified = false; }

    private string _content;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content ?? ""; }
      set { _content = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contentSpecified
    {
      get { return _content != null; }
      set { if (value == (_content == null)) _content = value ? this.content : (string)null; }
    }
    private bool ShouldSerializecontent() { return contentSpecified; }
    private void Resetcontent() { contentSpecified = false; }

    /// <summary>
    /// The attachment travels as a single string; this class never parses or checks its contents.
    /// </summary>
    private string _emailAttachment;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"emailAttachment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailAttachment
    {
      get { return _emailAttachment ?? ""; }
      set { _emailAttachment = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool emailAttachmentSpecified
    {
      get { return _emailAttachment != null; }
      set { if (value == (_emailAttachment == null)) _emailAttachment = value ? this.emailAttachment : (string)null; }
    }
    private bool ShouldSerializeemailAttachment() { return emailAttachmentSpecified; }
    private void ResetemailAttachment() { emailAttachmentSpecified = false; }

    private string _emailId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailId
    {
      get { return _emailId ?? ""; }
      set { _emailId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool emailIdSpecified
    {
      // emailIdSpecified is false only when no id arrived or it was cleared; an id sent as ""
      // still counts as present.
      get { return _emailId != null; }
      set { if (value == (_emailId == null)) _emailId = value ? this.emailId : (string)null; }
    }
    private bool ShouldSerializeemailId() { return emailIdSpecified; }
    private void ResetemailId() { emailIdSpecified = false; }

    /// <summary>
    /// The expiry is a string while sendTime is a long, so comparing the two needs a conversion
    /// that this class does not perform.
    /// </summary>
    private string _expirationTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"expirationTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string expirationTime
    {
      get { return _expirationTime ?? ""; }
      set { _expirationTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expirationTimeSpecified
    {
      get { return _expirationTime != null; }
      set { if (value == (_expirationTime == null)) _expirationTime = value ? this.expirationTime : (string)null; }
    }
    private bool ShouldSerializeexpirationTime() { return expirationTimeSpecified; }
    private void ResetexpirationTime() { expirationTimeSpecified = false; }

    private bool? _isChecked;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isChecked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isChecked
    {
      // An unset isChecked reads as false, the same as an explicit false. isCheckedSpecified is
      // the only way to tell them apart, and a set false is still written, whereas an unset one is
      // not.
      get { return _isChecked ?? default(bool); }
      set { _isChecked = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isCheckedSpecified
    {
      get { return _isChecked != null; }
      set { if (value == (_isChecked == null)) _isChecked = value ? this.isChecked : (bool?)null; }
    }
    private bool ShouldSerializeisChecked() { return isCheckedSpecified; }
    private void ResetisChecked() { isCheckedSpecified = false; }

    private bool? _isReceive;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isReceive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isReceive
    {
      get { return _isReceive ?? default(bool); }
      set { _isReceive = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isReceiveSpecified
    {
      get { return _isReceive != null; }
      set { if (value == (_isReceive == null)) _isReceive = value ? this.isReceive : (bool?)null; }
    }
    private bool ShouldSerializeisReceive() { return isReceiveSpecified; }
    private void ResetisReceive() { isReceiveSpecified = false; }

    private long? _sendTime;
    /// <summary>
    /// TwosComplement writes the long as a plain varint. Values 0 to 127 take one byte, larger
    /// positive values take more, and any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sendTime
    {
      // An unset sendTime reads as 0; sendTimeSpecified separates that from a sendTime really sent
      // as 0.
      get { return _sendTime ?? default(long); }
      set { _sendTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sendTimeSpecified
    {
      get { return _sendTime != null; }
      set { if (value == (_sendTime == null)) _sendTime = value ? this.sendTime : (long?)null; }
    }
    private bool ShouldSerializesendTime() { return sendTimeSpecified; }
    private void ResetsendTime() { sendTimeSpecified = false; }

    private string _sender;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sender
    {
      get { return _sender ?? ""; }
      set { _sender = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool senderSpecified
    {
      get { return _sender != null; }
      set { if (value == (_sender == null)) _sender = value ? this.sender : (string)null; }
    }
    private bool ShouldSerializesender() { return senderSpecified; }
    private void Resetsender() { senderSpecified = false; }

    private string _subjectIcon;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"subjectIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string subjectIcon
    {
      get { return _subjectIcon ?? ""; }
      set { _subjectIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool subjectIconSpecified
    {
      get { return _subjectIcon != null; }
      set { if (value == (_subjectIcon == null)) _subjectIcon = value ? this.subjectIcon : (string)null; }
    }
    private bool ShouldSerializesubjectIcon() { return subjectIconSpecified; }
    private void ResetsubjectIcon() { subjectIconSpecified = false; }

    private string _title;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      // A missing title and an empty title both read as ""; titleSpecified tells them apart.
      get { return _title ?? ""; }
      set { _title = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool titleSpecified
    {
      get { return _title != null; }
      set { if (value == (_title == null)) _title = value ? this.title : (string)null; }
    }
    private bool ShouldSerializetitle() { return titleSpecified; }
    private void Resettitle() { titleSpecified = false; }

    /// <summary>
    /// Created on demand through Extensible.GetExtensionObject when createIfMissing is true. It
    /// holds fields outside this contract so they are written back unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
