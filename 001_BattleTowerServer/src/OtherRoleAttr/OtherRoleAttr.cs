/*
 * Defines the protobuf-net message contracts for a lookup of one role's attributes. The lookup
 * message carries a user id and an EMsgType. The reply message holds scalar profile fields and
 * repeated lists of OtherHero, SkillInfo and EquipService.EquipData entries, and each OtherHero
 * holds its own skill and equipment lists. Each optional scalar lives in a nullable backing field:
 * its getter substitutes a default when the field is unset, while a paired Specified flag and
 * ShouldSerialize method tell protobuf-net whether to write it. Collections are getter-only lists
 * created with each object, and unknown tags are kept in a per-instance extension object.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace OtherRoleAttr
{
  /// <summary>
  /// Carries two optional fields: a user id string under tag 1 and an EMsgType under tag 2.
  /// ProtoContract's Name sets the message name protobuf-net uses, and Serializable also admits the
  /// type to .NET runtime serialization.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"OtherRoleAttrRequest")]
  public class OtherRoleAttrRequest : IExtensible
  {
    /// <summary>
    /// Null here means the field was never set or was absent on the wire. The public getter hides
    /// this by returning string.Empty, so callers must check userIdSpecified to tell an absent id
    /// from an empty one.
    /// </summary>
    private string _userId;
    /// <summary>
    /// protobuf-net needs a public parameterless constructor to create instances while
    /// deserializing, unless it is configured otherwise.
    /// </summary>
    public OtherRoleAttrRequest() {}
    

    /// <summary>
    /// Stays null until the field is assigned. The getter maps null to EMsgType.BaseMsg, so reading
    /// type cannot tell an unset value from an explicit BaseMsg; only typeSpecified can.
    /// </summary>
    private EMsgType? _type;

    /// <summary>
    /// protobuf-net calls this to hold fields whose tags the class does not declare. With
    /// createIfMissing true it allocates into extensionObject, so unknown data survives a read
    /// followed by a write.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    /// <summary>
    /// Tag 1 is the field's identity on the wire. Renaming the property is harmless, but changing
    /// the number breaks messages that are already encoded. Assigning null through the setter
    /// clears presence, just as userIdSpecified = false does.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId ?? string.Empty; }
      set { _userId = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this presence flag out of XML serialization and property
    /// grids, so it only steers protobuf output.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return _userId != null; }
      set 
      {
        // The assignment runs only when the requested state differs from the current one. For
        // example, with _userId null, setting true stores this.userId, which is string.Empty, so
        // an empty id becomes present and is encoded. Setting false on "abc" stores null, and
        // setting true on "abc" changes nothing.
        if(value == (_userId == null))
          _userId = value ? this.userId : (string) null;
      }
    }
    /// <summary>
    /// protobuf-net finds methods named ShouldSerialize plus the member name and skips writing the
    /// tag when they return false, so only values that were explicitly assigned reach the wire.
    /// </summary>
    private bool ShouldSerializeuserId() => userIdSpecified;
    /// <summary>
    /// Follows the component-model Reset convention; clearing the flag returns the field to the
    /// absent state.
    /// </summary>
    private void ResetuserId() => userIdSpecified = false;

    /// <summary>
    /// TwosComplement writes the enum's integer value as a plain varint, so any negative value
    /// costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EMsgType type
    {
      get { return _type ?? EMsgType.BaseMsg; }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set 
      {
        // Same toggle as userIdSpecified: setting true on an unset type stores EMsgType.BaseMsg,
        // which is then written explicitly instead of being omitted.
        if(value == (_type == null))
          _type = value ? this.type : (EMsgType?) null;
      }
    }
    private bool ShouldSerializetype() => typeSpecified;
    private void Resettype() => typeSpecified = false;

    /// <summary>
    /// Populated only through GetExtensionObject; it stays null for instances that never met an
    /// unknown tag.
    /// </summary>
    private IExtension extensionObject;
  }
  
    /// <summary>
    /// Describes one role: scalar profile fields under tags 2 to 7 and 11 to 16, plus repeated
    /// heroes (tag 1), skills (tag 8) and equipment (tag 10). Tag numbers, not declaration order,
    /// fix the wire layout, so members can be moved around in the source freely.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"OtherRoleAttr")]
    public class OtherRoleAttr : IExtensible
    {
      public OtherRoleAttr() {}
      
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Readonly and created up front, so heroList is never null. With no setter, protobuf-net
        /// adds decoded entries to this same list, which means deserializing into an already used
        /// instance appends rather than replaces. An empty list writes nothing.
        /// </summary>
        private readonly List<OtherHero> _heroList = new List<OtherHero>();
        /// <summary>
        /// Repeated field: each OtherHero is encoded as its own embedded tag-1 entry, and the
        /// list's order is preserved.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OtherHero> heroList
        {
          get { return this._heroList; }
        }
  
      private string _userId;

      /// <summary>
      /// In this message userId uses tag 2, not tag 1 as in OtherRoleAttrRequest, because tag 1
      /// here belongs to heroList. Tags are scoped per message.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string userId
      {
        get { return _userId ?? string.Empty; }
        set { _userId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool userIdSpecified
      {
        get { return _userId != null; }
        set 
        {
          if(value == (_userId == null))
            _userId = value ? this.userId : (string) null;
        }
      }
      private bool ShouldSerializeuserId() => userIdSpecified;
      private void ResetuserId() => userIdSpecified = false;
  
      private string _userName;

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string userName
      {
        get { return _userName ?? string.Empty; }
        set { _userName = value; }
      }
      /// <summary>
      /// Uses XmlIgnoreAttribute, the full name of the same XmlIgnore attribute used on the other
      /// flags, so the behaviour is identical.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool userNameSpecified
      {
        get { return _userName != null; }
        set 
        {
          if(value == (_userName == null))
            _userName = value ? this.userName : (string) null;
        }
      }
      private bool ShouldSerializeuserName() => userNameSpecified;
      private void ResetuserName() => userNameSpecified = false;
  
      /// <summary>
      /// Nullable so that a present 0 can be told apart from an absent value. The getter returns 0
      /// for both, and only sexSpecified separates them.
      /// </summary>
      private int? _sex;

      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        set 
        {
          // For ints, setting the flag true on an unset field stores 0 and makes it present, so
          // protobuf-net writes tag 4 with value 0 instead of omitting it.
          if(value == (_sex == null))
            _sex = value ? this.sex : (int?) null;
        }
      }
      private bool ShouldSerializesex() => sexSpecified;
      private void Resetsex() => sexSpecified = false;
  
      private int? _level;

      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        set 
        {
          if(value == (_level == null))
            _level = value ? this.level : (int?) null;
        }
      }
      private bool ShouldSerializelevel() => levelSpecified;
      private void Resetlevel() => levelSpecified = false;
  
      private string _headImage;

      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headImage
      {
        get { return _headImage ?? string.Empty; }
        set { _headImage = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool headImageSpecified
      {
        get { return _headImage != null; }
        set 
        {
          if(value == (_headImage == null))
            _headImage = value ? this.headImage : (string) null;
        }
      }
      private bool ShouldSerializeheadImage() => headImageSpecified;
      private void ResetheadImage() => headImageSpecified = false;
  
      private string _templateId;

      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"templateId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string templateId
      {
        get { return _templateId ?? string.Empty; }
        set { _templateId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool templateIdSpecified
      {
        get { return _templateId != null; }
        set 
        {
          if(value == (_templateId == null))
            _templateId = value ? this.templateId : (string) null;
        }
      }
      private bool ShouldSerializetemplateId() => templateIdSpecified;
      private void ResettemplateId() => templateIdSpecified = false;
  
        /// <summary>
        /// Tag 8 skill list, with the same ownership rules as heroList: never null, appended to on
        /// read, and changed in place by callers because there is no setter.
        /// </summary>
        private readonly List<SkillInfo> _skillInfo = new List<SkillInfo>();
        [global::ProtoBuf.ProtoMember(8, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillInfo> skillInfo
        {
          get { return this._skillInfo; }
        }
  
        /// <summary>
        /// Tag 10 list of EquipService.EquipData entries; the shape of each element is set by that
        /// type's own contract.
        /// </summary>
        private readonly List<EquipService.EquipData> _equipInfo = new List<EquipService.EquipData>();
        [global::ProtoBuf.ProtoMember(10, Name=@"equipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipService.EquipData> equipInfo
        {
          get { return this._equipInfo; }
        }
  
      /// <summary>
      /// Tag 11, following the nullable pattern: unset and 0 both read as 0 through fighting, and
      /// only fightingSpecified tells them apart.
      /// </summary>
      private int? _fighting;

      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fighting
      {
        get { return _fighting ?? default(int); }
        set { _fighting = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool fightingSpecified
      {
        get { return _fighting != null; }
        set 
        {
          if(value == (_fighting == null))
            _fighting = value ? this.fighting : (int?) null;
        }
      }
      private bool ShouldSerializefighting() => fightingSpecified;
      private void Resetfighting() => fightingSpecified = false;
  
      /// <summary>
      /// String tag 12. As with the other strings, null means absent and reads back as
      /// string.Empty.
      /// </summary>
      private string _headbox;

      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"headbox", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string headbox
      {
        get { return _headbox ?? string.Empty; }
        set { _headbox = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool headboxSpecified
      {
        get { return _headbox != null; }
        set 
        {
          if(value == (_headbox == null))
            _headbox = value ? this.headbox : (string) null;
        }
      }
      private bool ShouldSerializeheadbox() => headboxSpecified;
      private void Resetheadbox() => headboxSpecified = false;
  
      /// <summary>
      /// Unlike the other scalars, this field has no nullable wrapper, Specified flag or
      /// ShouldSerialize method. protobuf-net compares it with the DefaultValue attribute, which
      /// names null, so leaving or resetting it to its default keeps tag 13 off the wire.
      /// </summary>
      private FashionService.FashionUsed _fashionUsage = default;

      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"fashionUsage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue((string)null)]
      public FashionService.FashionUsed fashionUsage
      {
        get { return _fashionUsage; }
        set { _fashionUsage = value; }
      }
  
      /// <summary>
      /// Tag 14 integer. A job of 0 is written only if it was assigned or jobSpecified was set to
      /// true.
      /// </summary>
      private int? _job;

      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        set 
        {
          if(value == (_job == null))
            _job = value ? this.job : (int?) null;
        }
      }
      private bool ShouldSerializejob() => jobSpecified;
      private void Resetjob() => jobSpecified = false;
  
      private int? _vip;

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
        set 
        {
          if(value == (_vip == null))
            _vip = value ? this.vip : (int?) null;
        }
      }
      private bool ShouldSerializevip() => vipSpecified;
      private void Resetvip() => vipSpecified = false;
  
      /// <summary>
      /// Tag 16, the highest tag in this message. Any new field needs a number this message does
      /// not already use.
      /// </summary>
      private int? _magicId;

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
        set 
        {
          if(value == (_magicId == null))
            _magicId = value ? this.magicId : (int?) null;
        }
      }
      private bool ShouldSerializemagicId() => magicIdSpecified;
      private void ResetmagicId() => magicIdSpecified = false;
  
      /// <summary>
      /// Each instance has its own extension store; nested OtherHero and SkillInfo objects keep
      /// their unknown tags separately.
      /// </summary>
      private IExtension extensionObject;
    }
  
    /// <summary>
    /// One entry of OtherRoleAttr.heroList. It carries its own skill and equipment lists, so
    /// equipment appears both at role level and per hero, and each list is filled independently.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"OtherHero")]
    public class OtherHero : IExtensible
    {
      public OtherHero() {}

      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      
        /// <summary>
        /// Tag 1 here, unlike tag 8 for skillInfo in OtherRoleAttr. The same SkillInfo type sits
        /// under different numbers in different messages.
        /// </summary>
        private readonly List<SkillInfo> _skillInfo = new List<SkillInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillInfo> skillInfo
        {
          get { return this._skillInfo; }
        }
  
      /// <summary>
      /// The hero's id string under tag 2. heroId, tag 9, is a separate field and has its own
      /// presence flag.
      /// </summary>
      private string _id;

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string id
      {
        get { return _id ?? string.Empty; }
        set { _id = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool idSpecified
      {
        get { return _id != null; }
        set 
        {
          // When the hero id is unset, setting idSpecified to true stores string.Empty, so an
          // empty id is then written under tag 2.
          if(value == (_id == null))
            _id = value ? this.id : (string) null;
        }
      }
      private bool ShouldSerializeid() => idSpecified;
      private void Resetid() => idSpecified = false;
  
      private string _name;

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name ?? string.Empty; }
        set { _name = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool nameSpecified
      {
        get { return _name != null; }
        set 
        {
          if(value == (_name == null))
            _name = value ? this.name : (string) null;
        }
      }
      private bool ShouldSerializename() => nameSpecified;
      private void Resetname() => nameSpecified = false;
  
      private string _icon;

      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string icon
      {
        get { return _icon ?? string.Empty; }
        set { _icon = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool iconSpecified
      {
        get { return _icon != null; }
        set 
        {
          if(value == (_icon == null))
            _icon = value ? this.icon : (string) null;
        }
      }
      private bool ShouldSerializeicon() => iconSpecified;
      private void Reseticon() => iconSpecified = false;
  
      private int? _level;

      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        set 
        {
          if(value == (_level == null))
            _level = value ? this.level : (int?) null;
        }
      }
      private bool ShouldSerializelevel() => levelSpecified;
      private void Resetlevel() => levelSpecified = false;
  
      private int? _starLevel;

      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int starLevel
      {
        get { return _starLevel ?? default(int); }
        set { _starLevel = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool starLevelSpecified
      {
        get { return _starLevel != null; }
        set 
        {
          if(value == (_starLevel == null))
            _starLevel = value ? this.starLevel : (int?) null;
        }
      }
      private bool ShouldSerializestarLevel() => starLevelSpecified;
      private void ResetstarLevel() => starLevelSpecified = false;
  
      private string _qualityId;

      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"qualityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string qualityId
      {
        get { return _qualityId ?? string.Empty; }
        set { _qualityId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool qualityIdSpecified
      {
        get { return _qualityId != null; }
        set 
        {
          if(value == (_qualityId == null))
            _qualityId = value ? this.qualityId : (string) null;
        }
      }
      private bool ShouldSerializequalityId() => qualityIdSpecified;
      private void ResetqualityId() => qualityIdSpecified = false;
  
      /// <summary>
      /// Tag 8 in OtherHero, whereas fighting is tag 11 in OtherRoleAttr. Code that copies between
      /// the two must go through the properties, not the tag numbers.
      /// </summary>
      private int? _fighting;

      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fighting
      {
        get { return _fighting ?? default(int); }
        set { _fighting = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool fightingSpecified
      {
        get { return _fighting != null; }
        set 
        {
          if(value == (_fighting == null))
            _fighting = value ? this.fighting : (int?) null;
        }
      }
      private bool ShouldSerializefighting() => fightingSpecified;
      private void Resetfighting() => fightingSpecified = false;
  
      private string _heroId;

      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string heroId
      {
        get { return _heroId ?? string.Empty; }
        set { _heroId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool heroIdSpecified
      {
        get { return _heroId != null; }
        set 
        {
          if(value == (_heroId == null))
            _heroId = value ? this.heroId : (string) null;
        }
      }
      private bool ShouldSerializeheroId() => heroIdSpecified;
      private void ResetheroId() => heroIdSpecified = false;
  
      private string _modeId;

      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"modeId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string modeId
      {
        get { return _modeId ?? string.Empty; }
        set { _modeId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool modeIdSpecified
      {
        get { return _modeId != null; }
        set 
        {
          if(value == (_modeId == null))
            _modeId = value ? this.modeId : (string) null;
        }
      }
      private bool ShouldSerializemodeId() => modeIdSpecified;
      private void ResetmodeId() => modeIdSpecified = false;
  
      /// <summary>
      /// Tag 11 integer. An unset career reads as 0 and stays off the wire until it is assigned.
      /// </summary>
      private int? _career;

      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        set 
        {
          if(value == (_career == null))
            _career = value ? this.career : (int?) null;
        }
      }
      private bool ShouldSerializecareer() => careerSpecified;
      private void Resetcareer() => careerSpecified = false;
  
        /// <summary>
        /// Tag 12 equipment list for this hero, with the same rules as the role-level list: never
        /// null, appended to on read, and edited in place.
        /// </summary>
        private readonly List<EquipService.EquipData> _equipInfo = new List<EquipService.EquipData>();
        [global::ProtoBuf.ProtoMember(12, Name=@"equipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EquipService.EquipData> equipInfo
        {
          get { return this._equipInfo; }
        }
  
      /// <summary>
      /// Holds unknown tags met while decoding this hero, so those tags survive being re-encoded.
      /// </summary>
      private IExtension extensionObject;
    }
  
    /// <summary>
    /// Leaf message holding an id, a level and an order value. It appears in both
    /// OtherRoleAttr.skillInfo and OtherHero.skillInfo and has no lists of its own.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"SkillInfo")]
    public class SkillInfo : IExtensible
    {
      public SkillInfo() {}

      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      
      private string _id;

      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string id
      {
        get { return _id ?? string.Empty; }
        set { _id = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool idSpecified
      {
        get { return _id != null; }
        set 
        {
          // On an unset id, setting true stores string.Empty and makes tag 1 present. Setting
          // false on a filled id drops it to null.
          if(value == (_id == null))
            _id = value ? this.id : (string) null;
        }
      }
      private bool ShouldSerializeid() => idSpecified;
      private void Resetid() => idSpecified = false;
  
      private int? _level;

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        set 
        {
          if(value == (_level == null))
            _level = value ? this.level : (int?) null;
        }
      }
      private bool ShouldSerializelevel() => levelSpecified;
      private void Resetlevel() => levelSpecified = false;
  
      /// <summary>
      /// Tag 3. As with the other ints, an unset order and an explicit 0 both read as 0, and
      /// orderSpecified separates them.
      /// </summary>
      private int? _order;

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int order
      {
        get { return _order ?? default(int); }
        set { _order = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool orderSpecified
      {
        get { return _order != null; }
        set 
        {
          if(value == (_order == null))
            _order = value ? this.order : (int?) null;
        }
      }
      /// <summary>
      /// protobuf-net skips tag 3 when this returns false, so an order that was never assigned is
      /// left out of the encoded SkillInfo.
      /// </summary>
      private bool ShouldSerializeorder() => orderSpecified;
      private void Resetorder() => orderSpecified = false;
  
      /// <summary>
      /// Per-instance store for unknown tags, created on demand by GetExtensionObject.
      /// </summary>
      private IExtension extensionObject;
    }
}
