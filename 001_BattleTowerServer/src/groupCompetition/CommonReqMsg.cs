/*
 * Sends a group-competition request made of a repeated list of player id strings, a GCRequestType
 * and an optional AreaPosition, on tags 1 to 3. The request type carries presence through a
 * nullable field. The list and the nested position use an empty list and null as their absent
 * states.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonReqMsg")]
  public partial class CommonReqMsg : global::ProtoBuf.IExtensible
  {
    public CommonReqMsg() {}

    /// <summary>
    /// A readonly list created with each instance. Deserializing adds to it, so merging into an
    /// existing instance adds ids to those already present. An empty list sends no tag 1 at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _playersIdList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"playersIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> playersIdList
    {
      get { return _playersIdList; }
    }

    private groupCompetition.GCRequestType? _reqType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCRequestType reqType
    {
      // An unset type reads as the enum's default member. ShouldSerializereqType keeps tag 2 off
      // the wire until a value is set.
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

    /// <summary>
    /// Null means no position is sent. When one is assigned, both of its coordinates are always
    /// written, because AreaPosition marks them as required.
    /// </summary>
    private groupCompetition.AreaPosition _position = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.AreaPosition position
    {
      get { return _position; }
      set { _position = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
