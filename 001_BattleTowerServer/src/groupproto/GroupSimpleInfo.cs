/*
 * Summarises one group for lists: declaration text, id, level, member count, name, head icon and
 * rank position. Unlike GroupRankEntryInfo, groupId and groupLevel are strings here, so ids and
 * levels travel as text and any numeric comparison needs parsing. All fields are optional, and
 * each keeps a nullable backing value shared by its getter, Specified property and
 * ShouldSerialize/Reset methods. Absent fields are never written and read back as empty or zero.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupSimpleInfo")]
  public partial class GroupSimpleInfo : global::ProtoBuf.IExtensible
  {
    public GroupSimpleInfo() {}

    /// <summary>
    /// The declaration is free text; an unset value reads as "" and is omitted from field 1, while
    /// an explicit "" is sent as an empty string.
    /// </summary>
    private string _groupDeclaration;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupDeclaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string groupDeclaration
    {
      get { return _groupDeclaration ?? ""; }
      set { _groupDeclaration = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupDeclarationSpecified
    {
      get { return _groupDeclaration != null; }
      set { if (value == (_groupDeclaration == null)) _groupDeclaration = value ? this.groupDeclaration : (string)null; }
    }
    private bool ShouldSerializegroupDeclaration() { return groupDeclarationSpecified; }
    private void ResetgroupDeclaration() { groupDeclarationSpecified = false; }

    /// <summary>
    /// groupId is the only identifying field. When it is unset the getter gives "", so code using
    /// it as a key should check groupIdSpecified rather than compare strings.
    /// </summary>
    private string _groupId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string groupId
    {
      get { return _groupId ?? ""; }
      set { _groupId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupIdSpecified
    {
      get { return _groupId != null; }
      set { if (value == (_groupId == null)) _groupId = value ? this.groupId : (string)null; }
    }
    private bool ShouldSerializegroupId() { return groupIdSpecified; }
    private void ResetgroupId() { groupIdSpecified = false; }

    /// <summary>
    /// Sent as a length-prefixed string, not a varint, so a peer that declares field 3 as an
    /// integer cannot read it as a number. Example: level 12 goes out as the two characters "12".
    /// </summary>
    private string _groupLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"groupLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string groupLevel
    {
      get { return _groupLevel ?? ""; }
      set { _groupLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupLevelSpecified
    {
      get { return _groupLevel != null; }
      set { if (value == (_groupLevel == null)) _groupLevel = value ? this.groupLevel : (string)null; }
    }
    private bool ShouldSerializegroupLevel() { return groupLevelSpecified; }
    private void ResetgroupLevel() { groupLevelSpecified = false; }

    /// <summary>
    /// groupMemberNum and rankIndex are the only numeric fields here, both plain varints that read
    /// as 0 when unset.
    /// </summary>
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
      // Example: on a fresh entry, groupNameSpecified = true stores "", so field 5 is then written
      // as an empty string. Setting it to false returns the field to null and omits it.
      set { if (value == (_groupName == null)) _groupName = value ? this.groupName : (string)null; }
    }
    private bool ShouldSerializegroupName() { return groupNameSpecified; }
    private void ResetgroupName() { groupNameSpecified = false; }

    /// <summary>
    /// headIcon is stored as given; an unset value reads as "" without being sent.
    /// </summary>
    private string _headIcon;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headIcon
    {
      get { return _headIcon ?? ""; }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified
    {
      get { return _headIcon != null; }
      set { if (value == (_headIcon == null)) _headIcon = value ? this.headIcon : (string)null; }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    private int? _rankIndex;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rankIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_rankIndex == null)) _rankIndex = value ? this.rankIndex : (int?)null; }
    }
    private bool ShouldSerializerankIndex() { return rankIndexSpecified; }
    private void ResetrankIndex() { rankIndexSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps unknown fields of a decoded entry so they are written back when the entry is
    /// serialized again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
