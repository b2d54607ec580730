/*
 * Request payload pairing an optional member id with an optional groupproto.GroupPost value, which
 * GroupMemberMgrCommonReqMsg embeds as its field 4. Each field is written only when present, as
 * tracked by its nullable backing value.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupNominatePostReqMsg")]
  public partial class GroupNominatePostReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupNominatePostReqMsg() {}

    private string _memberId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"memberId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string memberId
    {
      get { return _memberId ?? ""; }
      set { _memberId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool memberIdSpecified
    {
      get { return _memberId != null; }
      set { if (value == (_memberId == null)) _memberId = value ? this.memberId : (string)null; }
    }
    private bool ShouldSerializememberId() { return memberIdSpecified; }
    private void ResetmemberId() { memberIdSpecified = false; }

    private groupproto.GroupPost? _post;
    /// <summary>
    /// The GroupPost value travels as its integer varint under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupproto.GroupPost post
    {
      // With no post set this returns default(GroupPost), the zero value of the enum, whether or
      // not that value is a named member. postSpecified shows whether a post was actually given.
      get { return _post ?? default(groupproto.GroupPost); }
      set { _post = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool postSpecified
    {
      get { return _post != null; }
      // Turning the flag on for an unset post stores that zero value, which is then sent.
      set { if (value == (_post == null)) _post = value ? this.post : (groupproto.GroupPost?)null; }
    }
    private bool ShouldSerializepost() { return postSpecified; }
    private void Resetpost() { postSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
