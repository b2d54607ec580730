/*
 * Asks for recommended groups and carries only the kind of recommendation, a GroupRecommentType in
 * field 1. It travels as field 4 of GroupPersonalCommonReqMsg.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupRecommentReqMsg")]
  public partial class GroupRecommentReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupRecommentReqMsg() {}

    /// <summary>
    /// When unset, the getter yields default(GroupRecommentType), which is 0. Check
    /// recommentTypeSpecified to tell an omitted type from one whose numeric value is 0.
    /// </summary>
    private groupproto.GroupRecommentType? _recommentType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recommentType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupproto.GroupRecommentType recommentType
    {
      get { return _recommentType ?? default(groupproto.GroupRecommentType); }
      set { _recommentType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool recommentTypeSpecified
    {
      get { return _recommentType != null; }
      set { if (value == (_recommentType == null)) _recommentType = value ? this.recommentType : (groupproto.GroupRecommentType?)null; }
    }
    private bool ShouldSerializerecommentType() { return recommentTypeSpecified; }
    private void ResetrecommentType() { recommentTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
