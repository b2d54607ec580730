/*
 * Describes a player as one protobuf message made of nine optional fields. Scalar and string
 * values sit in nullable backing fields with matching Specified flags. The two nested messages,
 * FashionService.FashionUsed and PlayerMagicInfo, are held as plain references. An absent scalar
 * reads as 0 and an absent string as an empty string, but an absent nested message stays null, so
 * code reading fashionUsage or magic must handle null. Tags 1 to 9 identify each field on the
 * wire, so renumbering breaks any peer decoding the same message.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerBaseInfo")]
  public partial class PlayerBaseInfo : global::ProtoBuf.IExtensible
  {
    public PlayerBaseInfo() {}

    private int? _career;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int career
    {
      get { return _career ?? default(int); }
      set { _career = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool careerSpecified
    {
      get { return _career != null; }
      // Turning this on while career is absent stores 0 as a present value; turning it off makes
      // career absent.
      set { if (value == (_career == null)) _career = value ? this.career : (int?)null; }
    }
    private bool ShouldSerializecareer() { return careerSpecified; }
    private void Resetcareer() { careerSpecified = false; }

    /// <summary>
    /// A nested message has no Specified flag: null means absent and nothing is written for it.
    /// After decoding it stays null unless the incoming data contains field 2.
    /// </summary>
    private FashionService.FashionUsed _fashionUsage = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashionUsage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FashionService.FashionUsed fashionUsage
    {
      get { return _fashionUsage; }
      set { _fashionUsage = value; }
    }

    private string _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string level
    {
      // level is carried as a string, and an unset level reads as an empty string rather than
      // null.
      get { return _level ?? ""; }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      set { if (value == (_level == null)) _level = value ? this.level : (string)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// Same null-means-absent rule as fashionUsage; when set, the PlayerMagicInfo is written
    /// length-prefixed under tag 4.
    /// </summary>
    private groupCompetition.PlayerMagicInfo _magic = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.PlayerMagicInfo magic
    {
      get { return _magic; }
      set { _magic = value; }
    }

    /// <summary>
    /// This modelId is field 5 of the player message and is stored separately from magic.modelId;
    /// setting one leaves the other unchanged.
    /// </summary>
    private int? _modelId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int modelId
    {
      get { return _modelId ?? default(int); }
      set { _modelId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool modelIdSpecified
    {
      get { return _modelId != null; }
      set { if (value == (_modelId == null)) _modelId = value ? this.modelId : (int?)null; }
    }
    private bool ShouldSerializemodelId() { return modelIdSpecified; }
    private void ResetmodelId() { modelIdSpecified = false; }

    private string _qualityId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"qualityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string qualityId
    {
      // qualityId is a string, unlike the int modelId; an unset value reads as an empty string.
      get { return _qualityId ?? ""; }
      set { _qualityId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool qualityIdSpecified
    {
      get { return _qualityId != null; }
      set { if (value == (_qualityId == null)) _qualityId = value ? this.qualityId : (string)null; }
    }
    private bool ShouldSerializequalityId() { return qualityIdSpecified; }
    private void ResetqualityId() { qualityIdSpecified = false; }

    private int? _sex;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sex
    {
      // Setting sex to 0 is not the same as leaving it unset: the first marks the field present
      // and writes it, the second omits it.
      get { return _sex ?? default(int); }
      set { _sex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sexSpecified
    {
      get { return _sex != null; }
      set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
    }
    private bool ShouldSerializesex() { return sexSpecified; }
    private void Resetsex() { sexSpecified = false; }

    private string _userId;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      // An unset userId reads as an empty string, so test userIdSpecified rather than comparing
      // with "" when absence matters.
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
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      // Assigning null through this setter nulls the backing field, which clears presence, so
      // userName is left out when written.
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
    /// Unknown fields read into this player are kept here and re-emitted when it is serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
