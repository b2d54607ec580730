/*
 * Holds one request with four optional fields: activityId on 1, boxId on 2, reqType on 3 and
 * subItemId on 4. Every member keeps presence in a nullable backing field. The getters fall back
 * to "" or the enum's zero value, and each ShouldSerialize method lets protobuf-net write only
 * what was set. Because boxId takes field 2, reqType and subItemId sit one number higher than in
 * the other same-named requests, so payloads are read correctly only by this type. extensionObject
 * keeps undeclared fields.
 */
namespace activityVitalityType
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonReqMsg")]
  public partial class ActivityCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public ActivityCommonReqMsg() {}

    private string _activityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string activityId
    {
      // An unset id reads as "". Use activityIdSpecified to tell whether it was sent.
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

    private string _boxId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boxId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string boxId
    {
      // boxId follows the same rule: null and "" both read as "", so only boxIdSpecified shows
      // presence.
      get { return _boxId ?? ""; }
      set { _boxId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool boxIdSpecified
    {
      get { return _boxId != null; }
      // Trace: when _boxId is null, setting true stores "" and field 2 is written empty. When
      // _boxId is "7", setting false stores null.
      set { if (value == (_boxId == null)) _boxId = value ? this.boxId : (string)null; }
    }
    private bool ShouldSerializeboxId() { return boxIdSpecified; }
    private void ResetboxId() { boxIdSpecified = false; }

    private activityVitalityType.RequestType? _reqType;
    /// <summary>
    /// Field 3 here is written as a plain varint, so a negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public activityVitalityType.RequestType reqType
    {
      // An absent reqType reads as the enum's zero value, which is indistinguishable from an
      // explicit zero.
      get { return _reqType ?? default(activityVitalityType.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      // Setting true on an unset field stores the zero value. Setting false clears the field.
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (activityVitalityType.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private string _subItemId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"subItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string subItemId
    {
      // A missing subItemId reads as "". subItemIdSpecified tells whether field 4 was present.
      get { return _subItemId ?? ""; }
      set { _subItemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool subItemIdSpecified
    {
      get { return _subItemId != null; }
      set { if (value == (_subItemId == null)) _subItemId = value ? this.subItemId : (string)null; }
    }
    private bool ShouldSerializesubItemId() { return subItemIdSpecified; }
    private void ResetsubItemId() { subItemIdSpecified = false; }

    /// <summary>
    /// This stays null until undeclared fields arrive or GetExtensionObject is called with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
