/*
 * Holds one request with optional activityId on field 1, reqType on field 2 and an int type on
 * field 3. Each member stores presence in a nullable backing field. The getters give "", the
 * enum's zero value or 0 when a member is unset, and ShouldSerialize lets protobuf-net skip it.
 * Field 3 here is an int where other same-named requests hold a string, so a payload is read
 * correctly only by this type. extensionObject keeps undeclared fields.
 */
namespace activityRetrieveType
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonReqMsg")]
  public partial class ActivityCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public ActivityCommonReqMsg() {}

    private string _activityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string activityId
    {
      // An unset id reads as "". Check activityIdSpecified.
      get { return _activityId ?? ""; }
      set { _activityId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool activityIdSpecified
    {
      get { return _activityId != null; }
      set { if (value == (_activityId == null)) _activityId = value ? this.activityId : (string)null; }
    }
    private bool ShouldSerializeactivityId() { return activityIdSpecified; }
    private void ResetactivityId() { activityIdSpecified = false; }

    private activityRetrieveType.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public activityRetrieveType.RequestType reqType
    {
      // When reqType is absent, the getter returns the enum's zero value, which is
      // indistinguishable from a sent zero.
      get { return _reqType ?? default(activityRetrieveType.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (activityRetrieveType.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private int? _type;
    /// <summary>
    /// TwosComplement writes type as a plain varint. For example, 300 takes two bytes and -1 takes
    /// ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      // An unset type reads as 0, the same as an explicit 0. typeSpecified separates the two.
      get { return _type ?? default(int); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      // Trace: if _type is null, setting true stores 0 and makes field 3 present. If _type is 5,
      // setting false stores null.
      set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// This is filled lazily by Extensible.GetExtensionObject.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
