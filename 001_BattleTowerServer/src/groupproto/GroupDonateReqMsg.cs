/*
 * Request payload holding one optional integer donateId, which is left out of the protobuf output
 * until it is assigned or flagged.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupDonateReqMsg")]
  public partial class GroupDonateReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupDonateReqMsg() {}

    private int? _donateId;
    /// <summary>
    /// TwosComplement encodes the int as a plain varint: 5 takes one byte, while any negative id
    /// takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"donateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int donateId
    {
      // When absent this reads 0, and callers cannot tell that from an id of 0 without
      // donateIdSpecified.
      get { return _donateId ?? default(int); }
      set { _donateId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool donateIdSpecified
    {
      get { return _donateId != null; }
      set { if (value == (_donateId == null)) _donateId = value ? this.donateId : (int?)null; }
    }
    private bool ShouldSerializedonateId() { return donateIdSpecified; }
    private void ResetdonateId() { donateIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
