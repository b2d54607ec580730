/*
 * Holds one record of a numeric-analysis request as a protobuf-net message with 23 optional
 * fields, tagged 1 to 23; 19 are ints and 4 are strings. Every field follows the same pattern. A
 * nullable backing field records whether a value was set. The public property reads through it,
 * falling back to 0 or the empty string. A Specified flag exposes and toggles presence, and
 * private ShouldSerialize and Reset methods let protobuf-net write the field only when it is
 * present. Tags read from the wire that the class does not declare are kept in an extension
 * object, so re-serializing does not drop them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace NumericAnalysis
{
  /// <summary>
  /// The contract name fixes the message name protobuf-net uses for this type, and Serializable
  /// also permits .NET runtime serialization of its private fields. Implementing IExtensible is
  /// what lets the extension object at the end of the class hold unrecognised tags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NumericAnalysisData")]
  public class NumericAnalysisData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means camp was never set or was cleared. This, not the value 0, is what tells an absent
    /// field from one explicitly set to 0.
    /// </summary>
    private int? _camp;
    /// <summary>
    /// Tag 1 identifies this field on the wire, so changing or reusing it breaks messages already
    /// encoded. TwosComplement writes the int as a plain varint: 0 to 127 take one byte, while a
    /// negative value such as -1 takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camp
    {
      // Reading an absent camp yields 0, so this getter alone cannot tell absent from zero;
      // callers must check campSpecified.
      get { return _camp ?? default(int); }
      // Any assignment, including 0, marks the field present, so it will be written.
      set { _camp = value; }
    }
    /// <summary>
    /// XmlIgnore keeps XmlSerializer from emitting the flag as an element of its own, and
    /// Browsable(false) hides it from property grids.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool campSpecified
    {
      get { return _camp != null; }
      // The body runs only when the call changes presence: value is true and the field is absent,
      // or value is false and the field is present. Setting true on an absent field stores the
      // getter's result, 0. Setting false on a field holding 5 stores null. Setting true while it
      // holds 5 leaves 5 unchanged.
      set { if (value == (_camp == null)) _camp = value ? camp : (int?)null; }
    }
    /// <summary>
    /// protobuf-net finds this by naming convention before writing tag 1 and skips the field when
    /// it returns false, so an unset camp adds no bytes.
    /// </summary>
    private bool ShouldSerializecamp() { return campSpecified; }
    /// <summary>
    /// Found by the same convention to clear the member. It delegates to the flag setter, so a
    /// present value becomes null and an absent one stays absent.
    /// </summary>
    private void Resetcamp() { campSpecified = false; }
    
    /// <summary>
    /// The int fields after camp repeat its pattern exactly and differ only in name and tag number.
    /// </summary>
    private int? _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position ?? default(int); }
      set { _position = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool positionSpecified
    {
      get { return _position != null; }
      set { if (value == (_position == null)) _position = value ? position : (int?)null; }
    }
    private bool ShouldSerializeposition() { return positionSpecified; }
    private void Resetposition() { positionSpecified = false; }
    
    private int? _roleId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleId
    {
      get { return _roleId ?? default(int); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? roleId : (int?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }
    
    /// <summary>
    /// For string fields a null reference plays the role that a null int? plays above: it marks the
    /// field absent.
    /// </summary>
    private string _name;
    /// <summary>
    /// The default format for a string writes it as a length-prefixed UTF-8 value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      // An absent name reads as the empty string, never null. Callers can use the result without a
      // null check but need nameSpecified to tell absent from empty.
      get { return _name ?? ""; }
      // Assigning null clears presence; any other string, even one with no characters, marks the
      // field present and gets written.
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      // This is the same presence toggle as the int fields. Turning it on for an absent name
      // stores the getter's fallback, so the field becomes present and is written with no
      // characters.
      set { if (value == (_name == null)) _name = value ? name : null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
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
      set { if (value == (_level == null)) _level = value ? level : (int?)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }
    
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
      set { if (value == (_starLevel == null)) _starLevel = value ? starLevel : (int?)null; }
    }
    private bool ShouldSerializestarLevel() { return starLevelSpecified; }
    private void ResetstarLevel() { starLevelSpecified = false; }
    
    /// <summary>
    /// quality is carried as text, unlike level and starLevel, so no numeric range is checked here.
    /// </summary>
    private string _quality;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string quality
    {
      get { return _quality ?? ""; }
      set { _quality = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool qualitySpecified
    {
      get { return _quality != null; }
      set { if (value == (_quality == null)) _quality = value ? quality : null; }
    }
    private bool ShouldSerializequality() { return qualitySpecified; }
    private void Resetquality() { qualitySpecified = false; }
    
    /// <summary>
    /// equip1 to equip6 take consecutive tags 8 to 13. Each slot is independent, so any subset may
    /// be present and an absent slot reads as 0.
    /// </summary>
    private int? _equip1;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"equip1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip1
    {
      get { return _equip1 ?? default(int); }
      set { _equip1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equip1Specified
    {
      get { return _equip1 != null; }
      set { if (value == (_equip1 == null)) _equip1 = value ? equip1 : (int?)null; }
    }
    private bool ShouldSerializeequip1() { return equip1Specified; }
    private void Resetequip1() { equip1Specified = false; }
    
    private int? _equip2;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"equip2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip2
    {
      get { return _equip2 ?? default(int); }
      set { _equip2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equip2Specified
    {
      get { return _equip2 != null; }
      set { if (value == (_equip2 == null)) _equip2 = value ? equip2 : (int?)null; }
    }
    private bool ShouldSerializeequip2() { return equip2Specified; }
    private void Resetequip2() { equip2Specified = false; }
    
    private int? _equip3;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"equip3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip3
    {
      get { return _equip3 ?? default(int); }
      set { _equip3 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equip3Specified
    {
      get { return _equip3 != null; }
      set { if (value == (_equip3 == null)) _equip3 = value ? equip3 : (int?)null; }
    }
    private bool ShouldSerializeequip3() { return equip3Specified; }
    private void Resetequip3() { equip3Specified = false; }
    
    private int? _equip4;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"equip4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip4
    {
      get { return _equip4 ?? default(int); }
      set { _equip4 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equip4Specified
    {
      get { return _equip4 != null; }
      set { if (value == (_equip4 == null)) _equip4 = value ? equip4 : (int?)null; }
    }
    private bool ShouldSerializeequip4() { return equip4Specified; }
    private void Resetequip4() { equip4Specified = false; }
    
    private int? _equip5;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"equip5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip5
    {
      get { return _equip5 ?? default(int); }
      set { _equip5 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equip5Specified
    {
      get { return _equip5 != null; }
      set { if (value == (_equip5 == null)) _equip5 = value ? equip5 : (int?)null; }
    }
    private bool ShouldSerializeequip5() { return equip5Specified; }
    private void Resetequip5() { equip5Specified = false; }
    
    private int? _equip6;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"equip6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip6
    {
      get { return _equip6 ?? default(int); }
      set { _equip6 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equip6Specified
    {
      get { return _equip6 != null; }
      set { if (value == (_equip6 == null)) _equip6 = value ? equip6 : (int?)null; }
    }
    private bool ShouldSerializeequip6() { return equip6Specified; }
    private void Resetequip6() { equip6Specified = false; }
    
    /// <summary>
    /// gem1 to gem6 follow on at tags 14 to 19 with the same per-slot independence as the equip
    /// fields.
    /// </summary>
    private int? _gem1;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"gem1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gem1
    {
      get { return _gem1 ?? default(int); }
      set { _gem1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gem1Specified
    {
      get { return _gem1 != null; }
      set { if (value == (_gem1 == null)) _gem1 = value ? gem1 : (int?)null; }
    }
    private bool ShouldSerializegem1() { return gem1Specified; }
    private void Resetgem1() { gem1Specified = false; }
    
    private int? _gem2;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"gem2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gem2
    {
      get { return _gem2 ?? default(int); }
      set { _gem2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gem2Specified
    {
      get { return _gem2 != null; }
      set { if (value == (_gem2 == null)) _gem2 = value ? gem2 : (int?)null; }
    }
    private bool ShouldSerializegem2() { return gem2Specified; }
    private void Resetgem2() { gem2Specified = false; }
    
    private int? _gem3;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"gem3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gem3
    {
      get { return _gem3 ?? default(int); }
      set { _gem3 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gem3Specified
    {
      get { return _gem3 != null; }
      set { if (value == (_gem3 == null)) _gem3 = value ? gem3 : (int?)null; }
    }
    private bool ShouldSerializegem3() { return gem3Specified; }
    private void Resetgem3() { gem3Specified = false; }
    
    private int? _gem4;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"gem4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gem4
    {
      get { return _gem4 ?? default(int); }
      set { _gem4 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gem4Specified
    {
      get { return _gem4 != null; }
      set { if (value == (_gem4 == null)) _gem4 = value ? gem4 : (int?)null; }
    }
    private bool ShouldSerializegem4() { return gem4Specified; }
    private void Resetgem4() { gem4Specified = false; }
    
    private int? _gem5;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"gem5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gem5
    {
      get { return _gem5 ?? default(int); }
      set { _gem5 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gem5Specified
    {
      get { return _gem5 != null; }
      set { if (value == (_gem5 == null)) _gem5 = value ? gem5 : (int?)null; }
    }
    private bool ShouldSerializegem5() { return gem5Specified; }
    private void Resetgem5() { gem5Specified = false; }
    
    private int? _gem6;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"gem6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gem6
    {
      get { return _gem6 ?? default(int); }
      set { _gem6 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gem6Specified
    {
      get { return _gem6 != null; }
      set { if (value == (_gem6 == null)) _gem6 = value ? gem6 : (int?)null; }
    }
    private bool ShouldSerializegem6() { return gem6Specified; }
    private void Resetgem6() { gem6Specified = false; }
    
    /// <summary>
    /// ghostLevel is also text rather than an int, and this class does not interpret its format.
    /// </summary>
    private string _ghostLevel;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"ghostLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ghostLevel
    {
      get { return _ghostLevel ?? ""; }
      set { _ghostLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ghostLevelSpecified
    {
      get { return _ghostLevel != null; }
      set { if (value == (_ghostLevel == null)) _ghostLevel = value ? ghostLevel : null; }
    }
    private bool ShouldSerializeghostLevel() { return ghostLevelSpecified; }
    private void ResetghostLevel() { ghostLevelSpecified = false; }
    
    /// <summary>
    /// magic and magicLevel, at tags 21 and 22, are separate optionals, so one may be present
    /// without the other.
    /// </summary>
    private int? _magic;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic
    {
      get { return _magic ?? default(int); }
      set { _magic = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool magicSpecified
    {
      get { return _magic != null; }
      set { if (value == (_magic == null)) _magic = value ? magic : (int?)null; }
    }
    private bool ShouldSerializemagic() { return magicSpecified; }
    private void Resetmagic() { magicSpecified = false; }
    
    private int? _magicLevel;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"magicLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicLevel
    {
      get { return _magicLevel ?? default(int); }
      set { _magicLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool magicLevelSpecified
    {
      get { return _magicLevel != null; }
      set { if (value == (_magicLevel == null)) _magicLevel = value ? magicLevel : (int?)null; }
    }
    private bool ShouldSerializemagicLevel() { return magicLevelSpecified; }
    private void ResetmagicLevel() { magicLevelSpecified = false; }
    
    /// <summary>
    /// skillLevels is the last declared field, tag 23, and is passed through as one opaque string;
    /// any structure inside it is left to the reader.
    /// </summary>
    private string _skillLevels;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"skillLevels", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skillLevels
    {
      get { return _skillLevels ?? ""; }
      set { _skillLevels = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillLevelsSpecified
    {
      get { return _skillLevels != null; }
      set { if (value == (_skillLevels == null)) _skillLevels = value ? skillLevels : null; }
    }
    private bool ShouldSerializeskillLevels() { return skillLevelsSpecified; }
    private void ResetskillLevels() { skillLevelsSpecified = false; }
    
    /// <summary>
    /// Starts null and holds fields whose tags this class does not declare, so a message from a
    /// wider schema keeps those fields across a read-and-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit interface implementation keeps this off the public surface.
    /// Extensible.GetExtensionObject creates and stores the object through the ref parameter when
    /// createIfMissing is true; otherwise it returns the current value, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
