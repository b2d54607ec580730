/*
 * Request payload holding one optional group id, which protobuf-net writes only when it has been
 * assigned or flagged as specified.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindGroupReqMsg")]
  public partial class FindGroupReqMsg : global::ProtoBuf.IExtensible
  {
    public FindGroupReqMsg() {}

    private string _groupId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string groupId
    {
      // An absent id reads as "", the same as an explicitly empty one, and groupIdSpecified is the
      // only way to tell them apart.
      get { return _groupId ?? ""; }
      set { _groupId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupIdSpecified
    {
      get { return _groupId != null; }
      set { if (value == (_groupId == null)) _groupId = value ? this.groupId : (string)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by its name pattern and skips field 1 when it returns false.
    /// </summary>
    private bool ShouldSerializegroupId() { return groupIdSpecified; }
    private void ResetgroupId() { groupIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
