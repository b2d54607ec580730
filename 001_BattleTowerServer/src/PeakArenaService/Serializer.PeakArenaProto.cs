/*
 * Declares protobuf-net contracts for arena and peak-arena data: a summary record of one arena
 * fight, and a detailed record that nests challenger and defender. In the detailed record, each
 * side is a user with hero entries and one magic entry. The summary record keeps optional scalars
 * in nullable fields with Specified flags, and its getters return a default when a field is unset.
 * The hero, magic, user and detail types mostly use required fields in plain or reference storage.
 * Nesting is by reference: PeakArenaDetailRecord holds two PeakArenaUserData, each holding a list
 * of PeakArenaHeroData and one PeakArenaMagicData, and every class keeps unknown wire fields
 * through IExtensible.
 */
namespace PeakArenaService
{
  /// <summary>
  /// Only userId and recordId are required. Ten of the other eleven members are written only when
  /// their Specified flag is true, and fashionUsed only when it is not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaRecord")]
  public class ArenaRecord : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike the optional strings below, this getter has no "" fallback, so a record whose user id
    /// was never assigned returns null here.
    /// </summary>
    private string _userId;
    private bool? _win;
    private int? _placeUp;
    private string _name;
    private string _headImage;
    private int? _level;
    private long? _time;
    private int? _challenge;
    /// <summary>
    /// Plain uint, not nullable, so it reads 0 until assigned, and being required, 0 is then
    /// written as a fixed32.
    /// </summary>
    private uint _recordId;
    private FashionService.FashionUsed _fashionUsed;
    private uint? _gender;
    private uint? _vipLv;
    private int? _fighting;
    private global::ProtoBuf.IExtension extensionObject;

    public ArenaRecord() {}

    /// <summary>
    /// extensionObject is created by GetExtensionObject only when createIfMissing is true, so it
    /// stays null for records decoded without unknown fields.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return this._userId; }
      set { this._userId = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool win
    {
      get { return this._win ?? default(bool); }
      set { this._win = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool winSpecified
    {
      get { return this._win != null;  }
      set
      {
        if (value == (this._win == null))
          this._win = value ? this.win : (bool?) null;
      }
    }

    /// <summary>
    /// protobuf-net finds this by its name and calls it before writing tag 2; Resetwin is the
    /// matching hook that returns win to its unset state.
    /// </summary>
    private bool ShouldSerializewin() { return winSpecified; }

    private void Resetwin() { winSpecified = false; }

    /// <summary>
    /// TwosComplement means a varint: placeUp 3 takes one byte, while -3 takes ten bytes because
    /// negative values are sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"placeUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int placeUp
    {
      get { return this._placeUp ?? default(int); }
      set { this._placeUp = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool placeUpSpecified
    {
      get { return this._placeUp != null;  }
      set
      {
        if (value == (this._placeUp == null))
          this._placeUp = value ? this.placeUp : (int?) null;
      }
    }

    private bool ShouldSerializeplaceUp() { return placeUpSpecified; }

    private void ResetplaceUp() { placeUpSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      // Returns "" when unset; nameSpecified, not an empty result, shows whether a name was
      // received.
      get { return this._name ?? ""; }
      set { this._name = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool nameSpecified
    {
      get { return this._name != null;}
      set
      {
        // Setting nameSpecified to true on an unset name stores "", so an empty string is written;
        // setting it to false discards whatever name was held.
        if (value == (this._name == null))
          this._name = value ? this.name : (string) null;
      }
    }

    private bool ShouldSerializename() { return nameSpecified; }

    private void Resetname() { nameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headImage
    {
      get { return this._headImage ?? ""; }
      set { this._headImage = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headImageSpecified
    {
      get { return this._headImage != null;}
      set
      {
        if (value == (this._headImage == null))
          this._headImage = value ? this.headImage : (string) null;
      }
    }

    private bool ShouldSerializeheadImage() { return headImageSpecified; }

    private void ResetheadImage() { headImageSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return this._level ?? default(int); }
      set { this._level = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool levelSpecified
    {
      get { return this._level != null;  }
      set
      {
        if (value == (this._level == null))
          this._level = value ? this.level : (int?) null;
      }
    }

    private bool ShouldSerializelevel() { return levelSpecified; }

    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// Stored and sent as a 64-bit varint exactly as assigned, with no conversion or range check
    /// here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long time
    {
      get { return this._time ?? default(long); }
      set { this._time = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool timeSpecified
    {
      get { return this._time != null;  }
      set
      {
        if (value == (this._time == null))
          this._time = value ? this.time : (long?) null;
      }
    }

    private bool ShouldSerializetime() { return timeSpecified; }

    private void Resettime() { timeSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"challenge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challenge
    {
      get { return this._challenge ?? default(int); }
      set { this._challenge = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool challengeSpecified
    {
      get { return this._challenge != null;  }
      set
      {
        if (value == (this._challenge == null))
          this._challenge = value ? this.challenge : (int?) null;
      }
    }

    private bool ShouldSerializechallenge() { return challengeSpecified; }

    private void Resetchallenge() { challengeSpecified = false; }

    /// <summary>
    /// FixedSize like recordId in the arena request contract, so a record id has the same 4-byte
    /// fixed32 encoding in both messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"recordId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint recordId
    {
      get { return this._recordId; }
      set { this._recordId = value; }
    }

    /// <summary>
    /// Type from the FashionService namespace; null is the declared default, so a record without it
    /// omits tag 10 entirely.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fashionUsed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FashionService.FashionUsed fashionUsed
    {
      get { return this._fashionUsed; }
      set { this._fashionUsed = value; }
    }

    /// <summary>
    /// gender and vipLv are unsigned and FixedSize, so each costs 4 bytes plus its tag whenever
    /// specified, even for 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint gender
    {
      get { return this._gender ?? default(uint); }
      set { this._gender = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool genderSpecified
    {
      get { return this._gender != null;  }
      set
      {
        if (value == (this._gender == null))
          this._gender = value ? this.gender : (uint?) null;
      }
    }

    private bool ShouldSerializegender() { return genderSpecified; }

    private void Resetgender() { genderSpecified = false; }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint vipLv
    {
      get { return this._vipLv ?? default(uint); }
      set { this._vipLv = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool vipLvSpecified
    {
      get { return this._vipLv != null;  }
      set
      {
        if (value == (this._vipLv == null))
          this._vipLv = value ? this.vipLv : (uint?) null;
      }
    }

    private bool ShouldSerializevipLv() { return vipLvSpecified; }

    private void ResetvipLv() { vipLvSpecified = false; }

    /// <summary>
    /// Signed varint like level and challenge, so a negative value here is sent as ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fighting
    {
      get { return this._fighting ?? default(int); }
      set { this._fighting = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool fightingSpecified
    {
      get { return this._fighting != null;  }
      set
      {
        if (value == (this._fighting == null))
          this._fighting = value ? this.fighting : (int?) null;
      }
    }

    private bool ShouldSerializefighting() { return fightingSpecified; }

    private void Resetfighting() { fightingSpecified = false; }
  }

  /// <summary>
  /// Every member except modelId is required, and none of the required strings has a "" fallback,
  /// so heroId, headImage and qualityId read null until assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PeakArenaHeroData")]
  public class PeakArenaHeroData : global::ProtoBuf.IExtensible
  {
    private string _heroId;
    private string _headImage;
    private uint _level;
    private uint _starLv;
    private string _qualityId;
    /// <summary>
    /// The only optional member; an unset model id is left off the wire, and modelId then reads 0.
    /// </summary>
    private uint? _modelId;
    private global::ProtoBuf.IExtension extensionObject;

    public PeakArenaHeroData() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string heroId
    {
      get { return this._heroId; }
      set { this._heroId = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headImage
    {
      get { return this._headImage; }
      set { this._headImage = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint level
    {
      get { return this._level; }
      set { this._level = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"starLv", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint starLv
    {
      get { return this._starLv; }
      set { this._starLv = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"qualityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string qualityId
    {
      get { return this._qualityId; }
      set { this._qualityId = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint modelId
    {
      get { return this._modelId ?? default(uint); }
      set { this._modelId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool modelIdSpecified
    {
      get { return this._modelId != null;  }
      set
      {
        // Same rule as the other Specified setters: true on an unset field stores 0 so it is
        // written, and false clears it back to null.
        if (value == (this._modelId == null))
          this._modelId = value ? this.modelId : (uint?) null;
      }
    }

    private bool ShouldSerializemodelId() { return modelIdSpecified; }

    private void ResetmodelId() { modelIdSpecified = false; }
  }

  /// <summary>
  /// Two required fixed32 fields in plain storage with no Specified flags, so both are written
  /// every time, 0 included.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PeakArenaMagicData")]
  public class PeakArenaMagicData : global::ProtoBuf.IExtensible
  {
    private uint _modelId;
    private uint _level;
    private global::ProtoBuf.IExtension extensionObject;

    public PeakArenaMagicData() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint modelId
    {
      get { return this._modelId; }
      set { this._modelId = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint level
    {
      get { return this._level; }
      set { this._level = value; }
    }
  }

  /// <summary>
  /// One side of a peak arena fight: a name, any number of hero entries and one magic entry, all
  /// owned by this object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PeakArenaUserData")]
  public class PeakArenaUserData : global::ProtoBuf.IExtensible
  {
    private string _name;
    /// <summary>
    /// Read-only list created with the object. Decoded heroes are appended in wire order, and an
    /// empty list writes nothing for tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PeakArenaHeroData> _heroData = new global::System.Collections.Generic.List<PeakArenaHeroData>();
    private PeakArenaMagicData _magicData;
    private global::ProtoBuf.IExtension extensionObject;

    public PeakArenaUserData() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return this._name; }
      set { this._name = value; }
    }

    [global::ProtoBuf.ProtoMember(2, Name=@"heroData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PeakArenaHeroData> heroData
    {
      get { return this._heroData; }
    }

    /// <summary>
    /// Required but not created by the constructor, so it stays null until assigned or decoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magicData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PeakArenaMagicData magicData
    {
      get { return this._magicData; }
      set { this._magicData = value; }
    }
  }

  /// <summary>
  /// Pairs the two sides of one peak arena fight; both members are required references to
  /// PeakArenaUserData.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PeakArenaDetailRecord")]
  public class PeakArenaDetailRecord : global::ProtoBuf.IExtensible
  {
    private PeakArenaUserData _challenger;
    private PeakArenaUserData _defender;
    private global::ProtoBuf.IExtension extensionObject;

    public PeakArenaDetailRecord() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Neither side is created by the constructor, so a new record holds two nulls until challenger
    /// and defender are assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"challenger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PeakArenaUserData challenger
    {
      get { return this._challenger; }
      set { this._challenger = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PeakArenaUserData defender
    {
      get { return this._defender; }
      set { this._defender = value; }
    }
  }
}
