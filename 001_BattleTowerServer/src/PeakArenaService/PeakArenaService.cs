/*
 * Defines protobuf-net contracts for a hero record and a team record, which the rest of the code
 * also reads through IHeroData and ITeamInfo. Each optional value sits in a nullable or reference
 * backing field. The lowercase properties read it with a 0 or empty default, and the XxxSpecified,
 * ShouldSerializeXxx and ResetXxx members report or clear whether the value is present, so unset
 * values are not written. TeamInfo holds three lists (hero data, hero ids and hero positions) that
 * its helper methods rebuild, extend or prune together, and it also offers copy and comparison
 * helpers. Both types keep an extension object so that protobuf fields they don't declare are kept
 * when a message is read and written again.
 */
using System;
using BattleCommon;
using SkillService;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
namespace PeakArenaService
{
  /// <summary>
  /// Serialized under the contract name HeroData. The ProtoMember numbers (1 to 8, 10 and 11)
  /// identify values on the wire, so renumbering a member stops existing encoded data from reading
  /// back correctly.
  /// </summary>
  [ProtoContract(Name = "HeroData")]
  [Serializable]
  public class HeroData : IHeroData, IExtensible
  {
    /// <summary>
    /// Parameterless constructor for the serializer and other callers; every optional field starts
    /// unset and the skills list starts empty.
    /// </summary>
    public HeroData()
    {
    }

    /// <summary>
    /// Copies template id, UUID, level, star level, quality id, exp, team id and head image from
    /// the source; fighting stays unset and skills stays empty. Wrapping each number in a nullable
    /// marks it present, so a copied level of 0 is still serialized. A null source throws
    /// NullReferenceException.
    /// </summary>
    public HeroData(IHeroData data)
    {
      this._templeteId = data.TemplateId;
      this._heroId = data.UUID;
      this._level = new int?(data.Level);
      this._starLevel = new int?(data.StarLevel);
      this._qualityId = data.QualityId;
      this._exp = new long?(data.Exp);
      this._teamId = new int?(data.TeamId);
      this._headImage = data.HeadImage;
    }

    /// <summary>
    /// Required member, so it is written on every serialize instead of being guarded by a
    /// ShouldSerialize method like the optional ones.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = "heroId", DataFormat = DataFormat.Default)]
    public string heroId
    {
      get
      {
        return this._heroId;
      }
      set
      {
        this._heroId = value;
      }
    }

    [ProtoMember(2, IsRequired = true, Name = "templeteId", DataFormat = DataFormat.Default)]
    public string templeteId
    {
      get
      {
        return this._templeteId;
      }
      set
      {
        this._templeteId = value;
      }
    }

    /// <summary>
    /// Reads 0 while unset. The setter always marks the value present, so assigning 0 sends an
    /// explicit 0. TwosComplement is a plain varint, so a negative value takes ten bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get
      {
        int? level = this._level;
        if (level == null)
        {
          return 0;
        }
        return level.GetValueOrDefault();
      }
      set
      {
        this._level = new int?(value);
      }
    }

    /// <summary>
    /// Presence flag, hidden from XML serialization and designers. The setter acts only when the
    /// requested state differs from the current one: with _level null, setting true stores the
    /// getter's 0; setting true again changes nothing; setting false sets _level back to null.
    /// </summary>
    [XmlIgnore]
    [Browsable(false)]
    public bool levelSpecified
    {
      get
      {
        return this._level != null;
      }
      set
      {
        if (value == (this._level == null))
        {
          this._level = (value ? new int?(this.level) : null);
        }
      }
    }

    /// <summary>
    /// Found by its naming pattern; returning false while level is unset keeps the member out of
    /// the output.
    /// </summary>
    private bool ShouldSerializelevel()
    {
      return this.levelSpecified;
    }

    /// <summary>
    /// Reset pattern: returns level to the unset state through levelSpecified.
    /// </summary>
    private void Resetlevel()
    {
      this.levelSpecified = false;
    }

    /// <summary>
    /// Same presence scheme as level: 0 when unset, and any assignment marks it present.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = "starLevel", DataFormat = DataFormat.TwosComplement)]
    public int starLevel
    {
      get
      {
        int? starLevel = this._starLevel;
        if (starLevel == null)
        {
          return 0;
        }
        return starLevel.GetValueOrDefault();
      }
      set
      {
        this._starLevel = new int?(value);
      }
    }

    [Browsable(false)]
    [XmlIgnore]
    public bool starLevelSpecified
    {
      get
      {
        return this._starLevel != null;
      }
      set
      {
        if (value == (this._starLevel == null))
        {
          this._starLevel = (value ? new int?(this.starLevel) : null);
        }
      }
    }

    private bool ShouldSerializestarLevel()
    {
      return this.starLevelSpecified;
    }

    private void ResetstarLevel()
    {
      this.starLevelSpecified = false;
    }

    /// <summary>
    /// Same presence scheme as level. The IHeroData constructor doesn't fill this value, so it is
    /// only set by direct assignment or by deserialization.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = "fighting", DataFormat = DataFormat.TwosComplement)]
    public int fighting
    {
      get
      {
        int? fighting = this._fighting;
        if (fighting == null)
        {
          return 0;
        }
        return fighting.GetValueOrDefault();
      }
      set
      {
        this._fighting = new int?(value);
      }
    }

    [Browsable(false)]
    [XmlIgnore]
    public bool fightingSpecified
    {
      get
      {
        return this._fighting != null;
      }
      set
      {
        if (value == (this._fighting == null))
        {
          this._fighting = (value ? new int?(this.fighting) : null);
        }
      }
    }

    private bool ShouldSerializefighting()
    {
      return this.fightingSpecified;
    }

    private void Resetfighting()
    {
      this.fightingSpecified = false;
    }

    /// <summary>
    /// Returns string.Empty while unset, whereas QualityId returns the raw null. Assigning null
    /// through this setter makes the value unset again.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name = "qualityId", DataFormat = DataFormat.Default)]
    public string qualityId
    {
      get
      {
        return this._qualityId ?? string.Empty;
      }
      set
      {
        this._qualityId = value;
      }
    }

    [Browsable(false)]
    [XmlIgnore]
    public bool qualityIdSpecified
    {
      get
      {
        return this._qualityId != null;
      }
      set
      {
        // Setting true on an unset value stores string.Empty, because the getter substitutes it
        // for null.
        if (value == (this._qualityId == null))
        {
          this._qualityId = (value ? this.qualityId : null);
        }
      }
    }

    private bool ShouldSerializequalityId()
    {
      return this.qualityIdSpecified;
    }

    private void ResetqualityId()
    {
      this.qualityIdSpecified = false;
    }

    /// <summary>
    /// Same presence scheme as level, but 64-bit, with 0L when unset.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = "exp", DataFormat = DataFormat.TwosComplement)]
    public long exp
    {
      get
      {
        long? exp = this._exp;
        if (exp == null)
        {
          return 0L;
        }
        return exp.GetValueOrDefault();
      }
      set
      {
        this._exp = new long?(value);
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool expSpecified
    {
      get
      {
        return this._exp != null;
      }
      set
      {
        if (value == (this._exp == null))
        {
          this._exp = (value ? new long?(this.exp) : null);
        }
      }
    }

    private bool ShouldSerializeexp()
    {
      return this.expSpecified;
    }

    private void Resetexp()
    {
      this.expSpecified = false;
    }

    /// <summary>
    /// Getter-only list that exists from construction. protobuf-net adds decoded items into this
    /// instance, and callers change its contents directly. The IHeroData constructor leaves it
    /// empty.
    /// </summary>
    [ProtoMember(8, Name = "skills", DataFormat = DataFormat.Default)]
    public List<TagSkillData> skills
    {
      get
      {
        return this._skills;
      }
    }

    /// <summary>
    /// Member 10 follows 8; the same presence scheme as level applies.
    /// </summary>
    [ProtoMember(10, IsRequired = false, Name = "teamId", DataFormat = DataFormat.TwosComplement)]
    public int teamId
    {
      get
      {
        int? teamId = this._teamId;
        if (teamId == null)
        {
          return 0;
        }
        return teamId.GetValueOrDefault();
      }
      set
      {
        this._teamId = new int?(value);
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool teamIdSpecified
    {
      get
      {
        return this._teamId != null;
      }
      set
      {
        if (value == (this._teamId == null))
        {
          this._teamId = (value ? new int?(this.teamId) : null);
        }
      }
    }

    private bool ShouldSerializeteamId()
    {
      return this.teamIdSpecified;
    }

    private void ResetteamId()
    {
      this.teamIdSpecified = false;
    }

    /// <summary>
    /// Empty string while unset; HeadImage returns the raw null instead.
    /// </summary>
    [ProtoMember(11, IsRequired = false, Name = "headImage", DataFormat = DataFormat.Default)]
    public string headImage
    {
      get
      {
        return this._headImage ?? string.Empty;
      }
      set
      {
        this._headImage = value;
      }
    }

    [Browsable(false)]
    [XmlIgnore]
    public bool headImageSpecified
    {
      get
      {
        return this._headImage != null;
      }
      set
      {
        if (value == (this._headImage == null))
        {
          this._headImage = (value ? this.headImage : null);
        }
      }
    }

    private bool ShouldSerializeheadImage()
    {
      return this.headImageSpecified;
    }

    private void ResetheadImage()
    {
      this.headImageSpecified = false;
    }

    /// <summary>
    /// IHeroData view: TemplateId and UUID return the same backing fields as templeteId and heroId.
    /// </summary>
    public string TemplateId
    {
      get
      {
        return this._templeteId;
      }
    }

    public string UUID
    {
      get
      {
        return this._heroId;
      }
    }

    /// <summary>
    /// Matches level, with 0 when unset; there is no setter on the interface side.
    /// </summary>
    public int Level
    {
      get
      {
        int? level = this._level;
        if (level == null)
        {
          return 0;
        }
        return level.GetValueOrDefault();
      }
    }

    public int StarLevel
    {
      get
      {
        int? starLevel = this._starLevel;
        if (starLevel == null)
        {
          return 0;
        }
        return starLevel.GetValueOrDefault();
      }
    }

    public int Fighting
    {
      get
      {
        int? fighting = this._fighting;
        if (fighting == null)
        {
          return 0;
        }
        return fighting.GetValueOrDefault();
      }
    }

    /// <summary>
    /// Unlike qualityId, this returns null when the value is unset.
    /// </summary>
    public string QualityId
    {
      get
      {
        return this._qualityId;
      }
    }

    public long Exp
    {
      get
      {
        long? exp = this._exp;
        if (exp == null)
        {
          return 0L;
        }
        return exp.GetValueOrDefault();
      }
    }

    public int TeamId
    {
      get
      {
        int? teamId = this._teamId;
        if (teamId == null)
        {
          return 0;
        }
        return teamId.GetValueOrDefault();
      }
    }

    /// <summary>
    /// Unlike headImage, this returns null when the value is unset.
    /// </summary>
    public string HeadImage
    {
      get
      {
        return this._headImage;
      }
    }

    /// <summary>
    /// Lazily creates the holder for unknown protobuf fields when createIfMissing is true, so those
    /// fields are written back on the next serialize.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Readonly, so the list instance never changes; only its contents do.
    /// </summary>
    private readonly List<TagSkillData> _skills = new List<TagSkillData>();

    private string _heroId;

    private string _templeteId;

    private int? _level;

    private int? _starLevel;

    private int? _fighting;

    private string _qualityId;

    private long? _exp;

    private int? _teamId;

    private string _headImage;

    private IExtension extensionObject;
  }

  /// <summary>
  /// Team record with protobuf contract members 1 to 9, plus unserialized members for the ITeamInfo
  /// interface.
  /// </summary>
  [Serializable]
  [ProtoContract(Name = "TeamInfo")]
  public class TeamInfo : ITeamInfo, IExtensible
  {
    /// <summary>
    /// No ProtoMember, so protobuf-net doesn't serialize it; it also isn't copied by Create or
    /// ShallowCopy.
    /// </summary>
    public bool HideByRule { get; set; }

    /// <summary>
    /// Passes the live hero data list through CollectionExtension.ToReadonly, typed as IHeroData.
    /// </summary>
    public IEnumerable<IHeroData> Heros
    {
      get
      {
        return CollectionExtension.ToReadonly<HeroData, IHeroData>(this._heros);
      }
    }

    /// <summary>
    /// Counts hero data entries, while HeroCnt counts ids. The two can differ, for example after
    /// AddHeroIdAndPosition adds an id with no hero data.
    /// </summary>
    public int EnemyHeroCnt
    {
      get
      {
        return (this._heros != null) ? this._heros.Count : 0;
      }
    }

    public int HeroCnt
    {
      get
      {
        return (this._heroIds != null) ? this._heroIds.Count : 0;
      }
    }

    [ProtoMember(1, IsRequired = true, Name = "teamId", DataFormat = DataFormat.TwosComplement)]
    public int teamId
    {
      get
      {
        return this._teamId;
      }
      set
      {
        this._teamId = value;
      }
    }

    /// <summary>
    /// Unserialized alias that reads and writes the same field as teamId.
    /// </summary>
    public int TeamID
    {
      get
      {
        return this._teamId;
      }
      set
      {
        this._teamId = value;
      }
    }

    [ProtoMember(2, Name = "heros", DataFormat = DataFormat.Default)]
    public List<HeroData> heros
    {
      get
      {
        return this._heros;
      }
    }

    [ProtoMember(3, Name = "heroIds", DataFormat = DataFormat.Default)]
    public List<string> heroIds
    {
      get
      {
        return this._heroIds;
      }
    }

    /// <summary>
    /// Returns the live id list typed as an enumerable, not a copy.
    /// </summary>
    public IEnumerable<string> HeroIds
    {
      get
      {
        return this._heroIds;
      }
    }

    /// <summary>
    /// Empty string when unset; MagicId returns the raw null.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = "magicId", DataFormat = DataFormat.Default)]
    public string magicId
    {
      get
      {
        return this._magicId ?? string.Empty;
      }
      set
      {
        this._magicId = value;
      }
    }

    public string MagicId
    {
      get
      {
        return this._magicId;
      }
    }

    /// <summary>
    /// Reads the same nullable field as enemyMagicModelId, with 0 when unset.
    /// </summary>
    public int EnemyMagicModelId
    {
      get
      {
        int? enemyMagicModelId = this._enemyMagicModelId;
        if (enemyMagicModelId == null)
        {
          return 0;
        }
        return enemyMagicModelId.GetValueOrDefault();
      }
    }

    public int MagicLevel
    {
      get
      {
        int? magicLevel = this._magicLevel;
        if (magicLevel == null)
        {
          return 0;
        }
        return magicLevel.GetValueOrDefault();
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool magicIdSpecified
    {
      get
      {
        return this._magicId != null;
      }
      set
      {
        if (value == (this._magicId == null))
        {
          this._magicId = (value ? this.magicId : null);
        }
      }
    }

    private bool ShouldSerializemagicId()
    {
      return this.magicIdSpecified;
    }

    private void ResetmagicId()
    {
      this.magicIdSpecified = false;
    }

    [ProtoMember(5, IsRequired = false, Name = "magicLevel", DataFormat = DataFormat.TwosComplement)]
    public int magicLevel
    {
      get
      {
        int? magicLevel = this._magicLevel;
        if (magicLevel == null)
        {
          return 0;
        }
        return magicLevel.GetValueOrDefault();
      }
      set
      {
        this._magicLevel = new int?(value);
      }
    }

    [Browsable(false)]
    [XmlIgnore]
    public bool magicLevelSpecified
    {
      get
      {
        return this._magicLevel != null;
      }
      set
      {
        if (value == (this._magicLevel == null))
        {
          this._magicLevel = (value ? new int?(this.magicLevel) : null);
        }
      }
    }

    private bool ShouldSerializemagicLevel()
    {
      return this.magicLevelSpecified;
    }

    private void ResetmagicLevel()
    {
      this.magicLevelSpecified = false;
    }

    /// <summary>
    /// A default of null means a team without a player doesn't write member 6.
    /// </summary>
    [DefaultValue((string)null)]
    [ProtoMember(6, IsRequired = false, Name = "player", DataFormat = DataFormat.Default)]
    public HeroData player
    {
      get
      {
        return this._player;
      }
      set
      {
        this._player = value;
      }
    }

    public IHeroData Player
    {
      get
      {
        return this._player;
      }
    }

    /// <summary>
    /// Serialized only; no interface property exposes it, and neither copy helper copies it.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = "armyInfo", DataFormat = DataFormat.Default)]
    public string armyInfo
    {
      get
      {
        return this._armyInfo ?? string.Empty;
      }
      set
      {
        this._armyInfo = value;
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool armyInfoSpecified
    {
      get
      {
        return this._armyInfo != null;
      }
      set
      {
        if (value == (this._armyInfo == null))
        {
          this._armyInfo = (value ? this.armyInfo : null);
        }
      }
    }

    private bool ShouldSerializearmyInfo()
    {
      return this.armyInfoSpecified;
    }

    private void ResetarmyInfo()
    {
      this.armyInfoSpecified = false;
    }

    [ProtoMember(8, IsRequired = false, Name = "enemyMagicModelId", DataFormat = DataFormat.TwosComplement)]
    public int enemyMagicModelId
    {
      get
      {
        int? enemyMagicModelId = this._enemyMagicModelId;
        if (enemyMagicModelId == null)
        {
          return 0;
        }
        return enemyMagicModelId.GetValueOrDefault();
      }
      set
      {
        this._enemyMagicModelId = new int?(value);
      }
    }

    [Browsable(false)]
    [XmlIgnore]
    public bool enemyMagicModelIdSpecified
    {
      get
      {
        return this._enemyMagicModelId != null;
      }
      set
      {
        if (value == (this._enemyMagicModelId == null))
        {
          this._enemyMagicModelId = (value ? new int?(this.enemyMagicModelId) : null);
        }
      }
    }

    private bool ShouldSerializeenemyMagicModelId()
    {
      return this.enemyMagicModelIdSpecified;
    }

    private void ResetenemyMagicModelId()
    {
      this.enemyMagicModelIdSpecified = false;
    }

    /// <summary>
    /// Getter-only list like heros. CheckPosition treats it as the source for heroIds.
    /// </summary>
    [ProtoMember(9, Name = "heroPositions", DataFormat = DataFormat.Default)]
    public List<BattleHeroPosition> heroPositions
    {
      get
      {
        return this._heroPositions;
      }
    }

    /// <summary>
    /// Does nothing if either argument is null. Otherwise it refills t1's three lists with t2's
    /// elements, which shares the same HeroData and BattleHeroPosition references, and copies team
    /// id, magic id, magic level and player. t1's armyInfo, enemy magic model id and HideByRule
    /// keep their own values.
    /// </summary>
    public static void ShallowCopy(TeamInfo t1, TeamInfo t2)
    {
      bool flag = t1 == null || t2 == null;
      if (!flag)
      {
        t1._teamId = t2._teamId;
        t1._heros.Clear();
        t1._heros.AddRange(t2._heros);
        t1._heroIds.Clear();
        t1._heroIds.AddRange(t2._heroIds);
        t1._heroPositions.Clear();
        t1._heroPositions.AddRange(t2._heroPositions);
        t1._magicId = t2._magicId;
        t1._magicLevel = t2._magicLevel;
        t1._player = t2._player;
      }
    }

    /// <summary>
    /// Returns null for null input. Otherwise it builds a team with its own lists holding the same
    /// element references, and copies team id, magic id, enemy magic model id, magic level and
    /// player; armyInfo, HideByRule and the extension object start empty.
    /// </summary>
    public static TeamInfo Create(TeamInfo t)
    {
      bool flag = t == null;
      TeamInfo result;
      if (flag)
      {
        result = null;
      }
      else
      {
        TeamInfo teamInfo = new TeamInfo();
        teamInfo._teamId = t._teamId;
        teamInfo._heros.AddRange(t._heros);
        teamInfo._heroIds.AddRange(t._heroIds);
        teamInfo._heroPositions.AddRange(t._heroPositions);
        teamInfo._magicId = t._magicId;
        teamInfo._enemyMagicModelId = t._enemyMagicModelId;
        teamInfo._magicLevel = t._magicLevel;
        teamInfo._player = t._player;
        result = teamInfo;
      }
      return result;
    }

    /// <summary>
    /// Treats positions as the authority. It rebuilds heroIds in position order, then drops hero
    /// data whose id has no position. Example: positions A and B, heroIds [A, C], heros [A, C]
    /// gives heroIds [A, B] and heros [A].
    /// </summary>
    public void CheckPosition()
    {
      this._heroIds.Clear();
      foreach (BattleHeroPosition battleHeroPosition in this._heroPositions)
      {
        this._heroIds.Add(battleHeroPosition.heroId);
      }
      // Ids to remove are gathered first because the heros list can't be changed while it is being
      // enumerated.
      List<string> removalList = new List<string>();
      foreach (HeroData heroData in this.heros)
      {
        if (!this._heroIds.Contains(heroData.heroId))
        {
          removalList.Add(heroData.heroId);
        }
      }
      this.heros.RemoveAll((HeroData tmp) => removalList.Contains(tmp.heroId));
    }

    /// <summary>
    /// Appends the id and a position built from info.id and info.pos without checking for
    /// duplicates; hero data is untouched. A null info throws NullReferenceException.
    /// </summary>
    public void AddHeroIdAndPosition(HeroEmbattleInfo info)
    {
      this.heroIds.Add(info.id);
      this.heroPositions.Add(BattleHeroPosition.Create(info.id, info.pos));
    }

    /// <summary>
    /// List.Remove drops only the first matching id, while RemoveAll drops every position for that
    /// id. The hero data entry stays until CheckPosition runs.
    /// </summary>
    public void RemoveHeroById(string id)
    {
      this.heroIds.Remove(id);
      this.heroPositions.RemoveAll((BattleHeroPosition tmp) => tmp.heroId == id);
    }

    /// <summary>
    /// Compares team id, magic id, magic level, hero ids and positions. Hero data, player, armyInfo
    /// and enemy magic model id are not compared. Returns false whenever either side is null,
    /// including when both are.
    /// </summary>
    public static bool Compare(TeamInfo left, TeamInfo right)
    {
      bool flag = left == null && right == null;
      bool result;
      if (flag)
      {
        result = false;
      }
      else
      {
        if (left == null)
        {
          result = false;
        }
        else
        {
          if (right == null)
          {
            result = false;
          }
          else
          {
            if (left.teamId != right.teamId)
            {
              result = false;
            }
            else
            {
              // The getters turn null into empty, so a team with no magic id compares equal to one
              // whose magic id is empty.
              if (left.magicId != right.magicId)
              {
                result = false;
              }
              else
              {
                if (left.magicLevel != right.magicLevel)
                {
                  result = false;
                }
                else
                {
                  if (left.heroIds.Count != right.heroIds.Count)
                  {
                    result = false;
                  }
                  else
                  {
                    // Order doesn't matter: with equal counts, each left id only has to occur
                    // somewhere in right, so [A, B] matches [B, A].
                    foreach (string heroID in left._heroIds)
                    {
                      if (!right._heroIds.Exists((string hid) => hid.Equals(heroID)))
                      {
                        return false;
                      }
                    }
                    if (left._heroPositions.Count != right._heroPositions.Count)
                    {
                      result = false;
                    }
                    else
                    {
                      // A position matches only when both hero id and pos are equal, for example A
                      // at 1 against A at 2 returns false.
                      foreach (BattleHeroPosition hpos in left._heroPositions)
                      {
                        if (!right._heroPositions.Exists((BattleHeroPosition heroPos) => heroPos.heroId == hpos.heroId && heroPos.pos == hpos.pos))
                        {
                          return false;
                        }
                      }
                      result = true;
                    }
                  }
                }
              }
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Same lazy holder for unknown protobuf fields as in HeroData.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private IExtension extensionObject;

    /// <summary>
    /// The three lists are readonly and created with the object, so the helpers clear and refill
    /// them rather than replacing them.
    /// </summary>
    private readonly List<HeroData> _heros = new List<HeroData>();

    private readonly List<string> _heroIds = new List<string>();

    private readonly List<BattleHeroPosition> _heroPositions = new List<BattleHeroPosition>();

    private int _teamId;

    private string _magicId;

    /// <summary>
    /// Nullable so that magicLevelSpecified can tell an unset value from an explicit 0.
    /// </summary>
    private int? _magicLevel;

    private HeroData _player;

    private string _armyInfo;

    /// <summary>
    /// Nullable for the same presence tracking; only Create copies it.
    /// </summary>
    private int? _enemyMagicModelId;
  }
}
