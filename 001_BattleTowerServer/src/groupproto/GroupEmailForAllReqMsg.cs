/*
 * Request payload carrying an email body in field 1 and a title in field 2, both optional strings,
 * which GroupMemberMgrCommonReqMsg embeds as its field 2. Each string is written only when it is
 * not null, and a missing one reads back as "".
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupEmailForAllReqMsg")]
  public partial class GroupEmailForAllReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupEmailForAllReqMsg() {}

    private string _emailContent;
    /// <summary>
    /// The tag number, not the order of the members, decides how the body and the title are matched
    /// on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"emailContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailContent
    {
      get { return _emailContent ?? ""; }
      set { _emailContent = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool emailContentSpecified
    {
      get { return _emailContent != null; }
      // Clearing with false also drops an empty-string body, because presence is tracked by null
      // alone and not by content.
      set { if (value == (_emailContent == null)) _emailContent = value ? this.emailContent : (string)null; }
    }
    private bool ShouldSerializeemailContent() { return emailContentSpecified; }
    private void ResetemailContent() { emailContentSpecified = false; }

    private string _emailTitle;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"emailTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailTitle
    {
      get { return _emailTitle ?? ""; }
      set { _emailTitle = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool emailTitleSpecified
    {
      get { return _emailTitle != null; }
      // Setting true on an absent title stores "", so an empty title is then sent.
      set { if (value == (_emailTitle == null)) _emailTitle = value ? this.emailTitle : (string)null; }
    }
    private bool ShouldSerializeemailTitle() { return emailTitleSpecified; }
    private void ResetemailTitle() { emailTitleSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
