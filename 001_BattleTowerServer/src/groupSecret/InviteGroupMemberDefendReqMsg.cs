/*
 * Request payload naming an id, a list of member ids and a free-text message, serialized with
 * protobuf-net. The two strings use nullable backing fields with Specified flags and
 * ShouldSerialize hooks, so unset values are left out of the output but read as empty strings. The
 * member list is always present and may simply be empty.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InviteGroupMemberDefendReqMsg")]
  public partial class InviteGroupMemberDefendReqMsg : global::ProtoBuf.IExtensible
  {
    public InviteGroupMemberDefendReqMsg() {}

    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id ?? ""; }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (string)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// The list is read-only with no setter. protobuf-net adds decoded entries to this same
    /// instance, and callers fill it with Add. An empty list puts nothing on the wire, and
    /// duplicate ids are kept as given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _memberId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"memberId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> memberId
    {
      get { return _memberId; }
    }

    private string _message;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string message
    {
      get { return _message ?? ""; }
      set { _message = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool messageSpecified
    {
      get { return _message != null; }
      // Setting false on a message of "" still drops it from the output, since only null counts as
      // unset.
      set { if (value == (_message == null)) _message = value ? this.message : (string)null; }
    }
    private bool ShouldSerializemessage() { return messageSpecified; }
    private void Resetmessage() { messageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
