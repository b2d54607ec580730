/*
 * Carries a request type and a target user id as one protobuf message, both optional and each
 * tracked for presence by its nullable backing field.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamMemberRequest")]
  public partial class TeamMemberRequest : global::ProtoBuf.IExtensible
  {
    public TeamMemberRequest() {}

    private groupCompetition.GCRequestType? _reqType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCRequestType reqType
    {
      // An absent reqType reads as the enum's zero value; reqTypeSpecified shows whether it was
      // actually sent.
      get { return _reqType ?? default(groupCompetition.GCRequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupCompetition.GCRequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private string _targetUserId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targetUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetUserId
    {
      // An unset targetUserId reads as an empty string, so a lookup that uses the returned value
      // gets an empty string, not null, when no target was sent.
      get { return _targetUserId ?? ""; }
      set { _targetUserId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetUserIdSpecified
    {
      get { return _targetUserId != null; }
      // Setting true while targetUserId is absent stores an empty string, which is then written as
      // a present zero-length field; setting false makes it absent.
      set { if (value == (_targetUserId == null)) _targetUserId = value ? this.targetUserId : (string)null; }
    }
    private bool ShouldSerializetargetUserId() { return targetUserIdSpecified; }
    private void ResettargetUserId() { targetUserIdSpecified = false; }

    /// <summary>
    /// Keeps unknown incoming fields so they are written back out with this request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
