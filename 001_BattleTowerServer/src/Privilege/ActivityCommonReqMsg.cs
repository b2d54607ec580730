/*
 * Request message holding one optional activityDateType.RequestType as tag 1, encoded as a varint.
 * Whether the field is present is tracked separately from the enum's value.
 */
namespace activityDateType
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonReqMsg")]
  public partial class ActivityCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public ActivityCommonReqMsg() {}

    private activityDateType.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public activityDateType.RequestType reqType
    {
      // Reads as default(RequestType) when unset, so check reqTypeSpecified to tell a missing
      // field from one sent with the zero member.
      get { return _reqType ?? default(activityDateType.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (activityDateType.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    /// <summary>
    /// Keeps wire fields that this class declares no member for, so they survive a decode and
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
