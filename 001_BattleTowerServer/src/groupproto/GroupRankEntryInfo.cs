/*
 * Describes one group's row in a ranking: experience, icon, level, member count, name and
 * position. Every field is optional and independent of the others. The four ints use plain varint
 * encoding (TwosComplement), so small positive values take one or two bytes while a negative value
 * takes ten. Each field follows the same pattern: a nullable backing field, a getter that
 * substitutes 0 or an empty string, a Specified flag, and ShouldSerialize/Reset methods that
 * protobuf-net and the component model consult.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupRankEntryInfo")]
  public partial class GroupRankEntryInfo : global::ProtoBuf.IExtensible
  {
    public GroupRankEntryInfo() {}

    /// <summary>
    /// Example: groupExp = 300 stores 300 and is encoded as a one-byte tag plus a two-byte varint.
    /// Leaving it unset writes nothing, and a reader then sees 0 with groupExpSpecified false.
    /// </summary>
    private int? _groupExp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int groupExp
    {
      get { return _groupExp ?? default(int); }
      set { _groupExp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupExpSpecified
    {
      get { return _groupExp != null; }
      set { if (value == (_groupExp == null)) _groupExp = value ? this.groupExp : (int?)null; }
    }
    private bool ShouldSerializegroupExp() { return groupExpSpecified; }
    private void ResetgroupExp() { groupExpSpecified = false; }

    /// <summary>
    /// Null and empty differ here: a null icon is left off the wire, while "" is sent as a
    /// zero-length string and reads back as Specified.
    /// </summary>
    private string _groupIcon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string groupIcon
    {
      get { return _groupIcon ?? ""; }
      set { _groupIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupIconSpecified
    {
      get { return _groupIcon != null; }
      set { if (value == (_groupIcon == null)) _groupIcon = value ? this.groupIcon : (string)null; }
    }
    private bool ShouldSerializegroupIcon() { return groupIconSpecified; }
    private void ResetgroupIcon() { groupIconSpecified = false; }

    /// <summary>
    /// groupLevel is an int in this message; the same name in GroupSimpleInfo is a string, so
    /// values cannot be copied between the two without conversion.
    /// </summary>
    private int? _groupLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"groupLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int groupLevel
    {
      get { return _groupLevel ?? default(int); }
      set { _groupLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupLevelSpecified
    {
      get { return _groupLevel != null; }
      set { if (value == (_groupLevel == null)) _groupLevel = value ? this.groupLevel : (int?)null; }
    }
    private bool ShouldSerializegroupLevel() { return groupLevelSpecified; }
    private void ResetgroupLevel() { groupLevelSpecified = false; }

    private int? _groupMemberNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"groupMemberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int groupMemberNum
    {
      get { return _groupMemberNum ?? default(int); }
      set { _groupMemberNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupMemberNumSpecified
    {
      get { return _groupMemberNum != null; }
      set { if (value == (_groupMemberNum == null)) _groupMemberNum = value ? this.groupMemberNum : (int?)null; }
    }
    private bool ShouldSerializegroupMemberNum() { return groupMemberNumSpecified; }
    private void ResetgroupMemberNum() { groupMemberNumSpecified = false; }

    private string _groupName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string groupName
    {
      get { return _groupName ?? ""; }
      set { _groupName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupNameSpecified
    {
      get { return _groupName != null; }
      set { if (value == (_groupName == null)) _groupName = value ? this.groupName : (string)null; }
    }
    private bool ShouldSerializegroupName() { return groupNameSpecified; }
    private void ResetgroupName() { groupNameSpecified = false; }

    /// <summary>
    /// rankIndex is a number carried as given. This class does not check it against the row's place
    /// in any list, and a 0 is indistinguishable from unset unless rankIndexSpecified is checked.
    /// </summary>
    private int? _rankIndex;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rankIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankIndex
    {
      get { return _rankIndex ?? default(int); }
      set { _rankIndex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankIndexSpecified
    {
      get { return _rankIndex != null; }
      // Example: on a fresh entry, rankIndexSpecified = true stores 0, so a rank of 0 is sent
      // explicitly. Setting it to false afterwards drops field 6 from the output again.
      set { if (value == (_rankIndex == null)) _rankIndex = value ? this.rankIndex : (int?)null; }
    }
    private bool ShouldSerializerankIndex() { return rankIndexSpecified; }
    private void ResetrankIndex() { rankIndexSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Preserves unrecognised fields of a decoded entry so they are re-emitted when the entry is
    /// serialized again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
