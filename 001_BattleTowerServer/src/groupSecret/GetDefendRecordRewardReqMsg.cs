/*
 * Describes a protobuf-net message with one optional int id under tag 1, written as a varint
 * rather than as the string id that other groupSecret requests carry.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetDefendRecordRewardReqMsg")]
  public partial class GetDefendRecordRewardReqMsg : global::ProtoBuf.IExtensible
  {
    public GetDefendRecordRewardReqMsg() {}

    /// <summary>
    /// An unset id reads as 0, the same as id = 0; only idSpecified, which is backed by this
    /// nullable field, shows whether tag 1 arrived.
    /// </summary>
    private int? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
