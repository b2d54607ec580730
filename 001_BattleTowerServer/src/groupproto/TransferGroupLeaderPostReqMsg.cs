/*
 * Carries one optional string, memberId, as protobuf field 1, and tracks whether it is set apart
 * from its value. The getter turns an unset field into an empty string. memberIdSpecified and
 * ShouldSerializememberId make protobuf-net write the field only when it was assigned, even when
 * it was assigned an empty string.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransferGroupLeaderPostReqMsg")]
  public partial class TransferGroupLeaderPostReqMsg : global::ProtoBuf.IExtensible
  {
    public TransferGroupLeaderPostReqMsg() {}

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
      // Setting true on an unset field stores an empty string, and setting false on a set field
      // clears it to null; any other call changes nothing.
      set { if (value == (_memberId == null)) _memberId = value ? this.memberId : (string)null; }
    }
    private bool ShouldSerializememberId() { return memberIdSpecified; }
    private void ResetmemberId() { memberIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
