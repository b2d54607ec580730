/*
 * Holds a chat user's details as a protobuf-net message with nine optional fields, tags 1 to 9,
 * plus a store for unknown fields. The first five fields pair a nullable backing field with a
 * Specified flag and ShouldSerialize and Reset methods, so callers and the serializer can see and
 * change presence. The last four have only a getter and a setter: they still read absent as "" or
 * 0, but no public member reports whether they were set.
 */
namespace ChatService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MessageUserInfo")]
  public partial class MessageUserInfo : global::ProtoBuf.IExtensible
  {
    public MessageUserInfo() {}

    /// <summary>
    /// Null marks headImage absent; the getter returns "" in that case, and headImageSpecified
    /// reports it.
    /// </summary>
    private string _headImage;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headImage
    {
      get { return _headImage ?? ""; }
      set { _headImage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headImageSpecified
    {
      get { return _headImage != null; }
      // Setting true on an absent headImage stores "", which then gets written. Setting false
      // clears a stored value to null, and other calls change nothing.
      set { if (value == (_headImage == null)) _headImage = value ? this.headImage : (string)null; }
    }
    private bool ShouldSerializeheadImage() { return headImageSpecified; }
    private void ResetheadImage() { headImageSpecified = false; }

    private string _headbox;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"headbox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headbox
    {
      get { return _headbox ?? ""; }
      set { _headbox = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headboxSpecified
    {
      get { return _headbox != null; }
      set { if (value == (_headbox == null)) _headbox = value ? this.headbox : (string)null; }
    }
    private bool ShouldSerializeheadbox() { return headboxSpecified; }
    private void Resetheadbox() { headboxSpecified = false; }

    private int? _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level ?? default(int); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      set { if (value == (_level == null)) _level = value ? this.level : (int?)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    private string _userId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId ?? ""; }
      set { _userId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return _userId != null; }
      set { if (value == (_userId == null)) _userId = value ? this.userId : (string)null; }
    }
    private bool ShouldSerializeuserId() { return userIdSpecified; }
    private void ResetuserId() { userIdSpecified = false; }

    private string _userName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName ?? ""; }
      set { _userName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userNameSpecified
    {
      get { return _userName != null; }
      set { if (value == (_userName == null)) _userName = value ? this.userName : (string)null; }
    }
    private bool ShouldSerializeuserName() { return userNameSpecified; }
    private void ResetuserName() { userNameSpecified = false; }

    /// <summary>
    /// career is a string in this message, and like the fields after it, it has no Specified flag.
    /// Its presence can be seen only through the backing field inside this class.
    /// </summary>
    private string _career;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string career
    {
      get { return _career ?? ""; }
      set { _career = value; }
    }

    private string _fashionIcon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fashionIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fashionIcon
    {
      get { return _fashionIcon ?? ""; }
      set { _fashionIcon = value; }
    }

    /// <summary>
    /// An unset vipLevel and a vipLevel of 0 both read 0, and nothing outside the class can tell
    /// them apart.
    /// </summary>
    private int? _vipLevel;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipLevel
    {
      get { return _vipLevel ?? default(int); }
      set { _vipLevel = value; }
    }

    /// <summary>
    /// zoneId is a plain varint int like vipLevel, so a negative value would take ten bytes.
    /// </summary>
    private int? _zoneId;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"zoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zoneId
    {
      get { return _zoneId ?? default(int); }
      set { _zoneId = value; }
    }

    /// <summary>
    /// Unknown tags decoded from the wire are kept here so that they are written back on the next
    /// serialization. protobuf-net creates the store on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
