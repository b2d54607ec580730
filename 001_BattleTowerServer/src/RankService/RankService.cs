/*
 * Defines the protobuf-net message contracts for ranking data. RankInfo carries one ranked entry
 * as eighteen optional fields. RankingTeamData nests one RankingMagicData and a list of
 * RankingHeroData, and those two classes mark every scalar as required. The classes hold only
 * state: serialization is driven by the ProtoContract and ProtoMember attributes, and each
 * member's field number, not its property name, identifies it on the wire. RankInfo records
 * whether each field is present, so an unset field is left off the wire while its getter still
 * reads 0 or an empty string. Every class implements IExtensible so that unknown fields read from
 * the wire are kept.
 */
namespace RankService
{
  /// <summary>
  /// The contract Name is the message name used when a schema is exported. Renaming the C# class
  /// leaves the wire format unchanged, but changing a ProtoMember number makes peers read that
  /// value under a different field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankInfo")]
  public class RankInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every scalar here is backed by a nullable or reference field so that null can mean "not
    /// set". The public getters hide that null behind a default value.
    /// </summary>
    private string _heroUUID;
    private int? _rankingLevel;
    private int? _level;
    private string _heroName;
    private string _imageId;
    private int? _job;
    private int? _modelId;
    private int? _fightingAll;
    private int? _fightingTeam;
    private int? _rankCount;
    private string _headbox;
    /// <summary>
    /// Unlike the other backing fields, this one has no Specified or ShouldSerialize partner. Its
    /// presence is simply whether the reference is null.
    /// </summary>
    private FashionService.FashionUsed _fashionUsage;
    private int? _sex;
    private int? _popularity;
    private int? _vip;
    private int? _magicId;
    private string _groupName;
    private int? _score;

    /// <summary>
    /// Field 1 is optional (IsRequired = false). Together with heroUUIDSpecified and
    /// ShouldSerializeheroUUID, this lets the serializer skip the field when the backing value is
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroUUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string heroUUID
    {
      // An unset value reads as "" rather than null, so callers cannot tell "never set" from "set
      // to empty" through this getter; heroUUIDSpecified is the only way to check.
      get { return _heroUUID ?? ""; }
      set { _heroUUID = value; }
    }
    /// <summary>
    /// XmlIgnore keeps the presence flag from being written as its own XML element, and
    /// Browsable(false) hides it from property grids. It exists only to report and toggle presence.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool heroUUIDSpecified
    {
      get { return _heroUUID != null; }
      // The assignment runs only when the flag actually changes. Setting true on an unset field
      // stores the getter's default "", so the field becomes present with an empty value. Setting
      // false on a set field stores null. Setting the flag to its current state leaves the value
      // untouched.
      set { if (value == (_heroUUID == null)) _heroUUID = value ? this.heroUUID : (string) null; }
    }
    /// <summary>
    /// The ShouldSerializeX and ResetX naming follows a convention recognised by protobuf-net and
    /// by component-model tooling. Renaming either method stops the serializer from consulting it.
    /// </summary>
    private bool ShouldSerializeheroUUID() { return heroUUIDSpecified; }
    /// <summary>
    /// Resetting clears the value to null through the Specified setter, which drops the field from
    /// the next serialization.
    /// </summary>
    private void ResetheroUUID() { heroUUIDSpecified = false; }

    /// <summary>
    /// TwosComplement writes the int as a plain varint rather than zigzag. Small non-negative
    /// values take one or two bytes, but a negative value such as -1 takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rankingLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankingLevel
    {
      // An unset rankingLevel reads as 0. A stored 0 also reads as 0, so rankingLevelSpecified is
      // what distinguishes them: after rankingLevel = 0 the flag is true and the 0 is serialized.
      get { return _rankingLevel ?? default(int); }
      set { _rankingLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankingLevelSpecified
    {
      get { return _rankingLevel != null; }
      // Worked example: on a fresh object, rankingLevelSpecified = true stores 0 and marks the
      // field present. Setting it true again when the value is 7 changes nothing, and setting it
      // false turns 7 back into null.
      set { if (value == (_rankingLevel == null)) _rankingLevel = value ? this.rankingLevel : (int?) null; }
    }
    private bool ShouldSerializerankingLevel() { return rankingLevelSpecified; }
    private void ResetrankingLevel() { rankingLevelSpecified = false; }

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
      // The same toggle rule applies here and for every optional int below: a false-to-true change
      // materialises 0, and a true-to-false change discards the stored value.
      set { if (value == (_level == null)) _level = value ? this.level : (int?) null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string heroName
    {
      get { return _heroName ?? ""; }
      set { _heroName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool heroNameSpecified
    {
      get { return _heroName != null; }
      set { if (value == (_heroName == null)) _heroName = value ? this.heroName : (string) null; }
    }
    private bool ShouldSerializeheroName() { return heroNameSpecified; }
    private void ResetheroName() { heroNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"imageId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string imageId
    {
      get { return _imageId ?? ""; }
      set { _imageId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool imageIdSpecified
    {
      get { return _imageId != null; }
      set { if (value == (_imageId == null)) _imageId = value ? this.imageId : (string) null; }
    }
    private bool ShouldSerializeimageId() { return imageIdSpecified; }
    private void ResetimageId() { imageIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job ?? default(int); }
      set { _job = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool jobSpecified
    {
      get { return _job != null; }
      set { if (value == (_job == null)) _job = value ? this.job : (int?) null; }
    }
    private bool ShouldSerializejob() { return jobSpecified; }
    private void Resetjob() { jobSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_modelId == null)) _modelId = value ? this.modelId : (int?) null; }
    }
    private bool ShouldSerializemodelId() { return modelIdSpecified; }
    private void ResetmodelId() { modelIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fightingAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightingAll
    {
      get { return _fightingAll ?? default(int); }
      set { _fightingAll = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fightingAllSpecified
    {
      get { return _fightingAll != null; }
      set { if (value == (_fightingAll == null)) _fightingAll = value ? this.fightingAll : (int?) null; }
    }
    private bool ShouldSerializefightingAll() { return fightingAllSpecified; }
    private void ResetfightingAll() { fightingAllSpecified = false; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fightingTeam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightingTeam
    {
      get { return _fightingTeam ?? default(int); }
      set { _fightingTeam = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fightingTeamSpecified
    {
      get { return _fightingTeam != null; }
      set { if (value == (_fightingTeam == null)) _fightingTeam = value ? this.fightingTeam : (int?) null; }
    }
    private bool ShouldSerializefightingTeam() { return fightingTeamSpecified; }
    private void ResetfightingTeam() { fightingTeamSpecified = false; }

    /// <summary>
    /// The optional fields from here on repeat the pattern above, differing only in field number
    /// and type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rankCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankCount
    {
      get { return _rankCount ?? default(int); }
      set { _rankCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankCountSpecified
    {
      get { return _rankCount != null; }
      set { if (value == (_rankCount == null)) _rankCount = value ? this.rankCount : (int?) null; }
    }
    private bool ShouldSerializerankCount() { return rankCountSpecified; }
    private void ResetrankCount() { rankCountSpecified = false; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"headbox", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
      set { if (value == (_headbox == null)) _headbox = value ? this.headbox : (string) null; }
    }
    private bool ShouldSerializeheadbox() { return headboxSpecified; }
    private void Resetheadbox() { headboxSpecified = false; }

    /// <summary>
    /// DefaultValue(null) tells the serializer that a null reference is the default, so a null
    /// fashionUsage is omitted from the output instead of being written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"fashionUsage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FashionService.FashionUsed fashionUsage
    {
      // The getter can return null, unlike the string and int getters in this class, so callers
      // must check before dereferencing.
      get { return _fashionUsage; }
      set { _fashionUsage = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sex
    {
      get { return _sex ?? default(int); }
      set { _sex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sexSpecified
    {
      get { return _sex != null; }
      set { if (value == (_sex == null)) _sex = value ? this.sex : (int?) null; }
    }
    private bool ShouldSerializesex() { return sexSpecified; }
    private void Resetsex() { sexSpecified = false; }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"popularity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int popularity
    {
      get { return _popularity ?? default(int); }
      set { _popularity = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool popularitySpecified
    {
      get { return _popularity != null; }
      set { if (value == (_popularity == null)) _popularity = value ? this.popularity : (int?) null; }
    }
    private bool ShouldSerializepopularity() { return popularitySpecified; }
    private void Resetpopularity() { popularitySpecified = false; }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip ?? default(int); }
      set { _vip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool vipSpecified
    {
      get { return _vip != null; }
      set { if (value == (_vip == null)) _vip = value ? this.vip : (int?) null; }
    }
    private bool ShouldSerializevip() { return vipSpecified; }
    private void Resetvip() { vipSpecified = false; }

    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"magicId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicId
    {
      get { return _magicId ?? default(int); }
      set { _magicId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool magicIdSpecified
    {
      get { return _magicId != null; }
      set { if (value == (_magicId == null)) _magicId = value ? this.magicId : (int?) null; }
    }
    private bool ShouldSerializemagicId() { return magicIdSpecified; }
    private void ResetmagicId() { magicIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
      set { if (value == (_groupName == null)) _groupName = value ? this.groupName : (string) null; }
    }
    private bool ShouldSerializegroupName() { return groupNameSpecified; }
    private void ResetgroupName() { groupNameSpecified = false; }

    /// <summary>
    /// Field 18 is the highest number in use. A new field needs an unused number so existing peers
    /// do not misread it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score ?? default(int); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get { return _score != null; }
      // Clearing scoreSpecified discards the stored score. Setting it back to true then yields 0,
      // not the earlier value.
      set { if (value == (_score == null)) _score = value ? this.score : (int?) null; }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    /// <summary>
    /// This holds the fields from the wire that match no ProtoMember here. The field stays null
    /// until something asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation: the library calls this through IExtensible to stash or
    /// read unknown fields. Passing the field by ref lets the helper create and store the extension
    /// lazily.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Every member of this class is marked IsRequired, and the backing fields are plain, not
  /// nullable. No presence tracking exists, so each value is written on every serialization, even
  /// when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankingHeroData")]
  public class RankingHeroData : global::ProtoBuf.IExtensible
  {
    private string _heroId;
    private int _level;
    private int _starLevel;
    private string _quality;
    private string _heroHead;

    /// <summary>
    /// The string getter returns the raw field, so an unassigned heroId reads as null, not "" as in
    /// RankInfo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// starLevel is sent as a required plain varint, so 0 is written explicitly rather than
    /// omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starLevel
    {
      get { return _starLevel; }
      set { _starLevel = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string quality
    {
      get { return _quality; }
      set { _quality = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"heroHead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string heroHead
    {
      get { return _heroHead; }
      set { _heroHead = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This class has the same all-required layout as RankingHeroData. Each of the four values is
  /// written every time, and the image string starts out null until assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankingMagicData")]
  public class RankingMagicData : global::ProtoBuf.IExtensible
  {
    private string _magicImage;
    private int _magicQuality;
    private int _magicAttackType;
    private int _magicLevel;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magicImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string magicImage
    {
      get { return _magicImage; }
      set { _magicImage = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magicQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicQuality
    {
      get { return _magicQuality; }
      set { _magicQuality = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magicAttackType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicAttackType
    {
      get { return _magicAttackType; }
      set { _magicAttackType = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"magicLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicLevel
    {
      get { return _magicLevel; }
      set { _magicLevel = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This class groups one magic entry with the heroes of a team. It is the only contract here that
  /// nests other contract types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankingTeamData")]
  public class RankingTeamData : global::ProtoBuf.IExtensible
  {
    private RankingMagicData _magicData;
    /// <summary>
    /// The list is created once and is readonly. Callers fill it with Add or Clear rather than
    /// replacing it, and deserialization appends decoded RankingHeroData items into this same
    /// instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankingHeroData> _heroList = new global::System.Collections.Generic.List<RankingHeroData>();

    /// <summary>
    /// Although marked required, magicData is a reference. A team built without assigning it still
    /// holds null here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magicData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RankingMagicData magicData
    {
      get { return _magicData; }
      set { _magicData = value; }
    }
    /// <summary>
    /// This is a repeated field, so it carries no IsRequired flag. An empty list produces no
    /// entries on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankingHeroData> heroList
    {
      get { return _heroList; }
    }

    /// <summary>
    /// This extension store plays the same role as in the other contracts: unknown fields read into
    /// a RankingTeamData are held here and can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
