/*
 * Describes a protobuf-net message with a single optional string id under tag 1, the same shape as
 * ChangeDefendTeamReqMsg without its team list.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGroupSecretRewardReqMsg")]
  public partial class GetGroupSecretRewardReqMsg : global::ProtoBuf.IExtensible
  {
    public GetGroupSecretRewardReqMsg() {}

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
      // Setting this false on a present id drops it back to null so tag 1 is not written, while
      // setting it true leaves an existing id untouched.
      set { if (value == (_id == null)) _id = value ? this.id : (string)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
