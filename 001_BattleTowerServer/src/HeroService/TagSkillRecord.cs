/*
 * Carries a protobuf message with an optional string skillId and optional integers level and order
 * under tags 1 to 3. Each value sits in a nullable field, and the getters substitute string.Empty
 * or 0 when it is unset. The Specified flags, through their ShouldSerialize methods, let
 * protobuf-net leave unset fields out of the output.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace HeroService
{
  [Serializable, ProtoContract(Name="TagSkillRecord")]
  public class TagSkillRecord : IExtensible
  {
    public TagSkillRecord() {}
    
    private string _skillId;
    [ProtoMember(1, IsRequired = false, Name="skillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skillId
    {
      // Returns string.Empty when unset, so only skillIdSpecified shows whether a value was
      // received or assigned; assigning null here clears the field just as setting that flag false
      // does.
      get { return _skillId ?? string.Empty; }
      set { _skillId = value; }
    }
    [XmlIgnore]
    [Browsable(false)]
    public bool skillIdSpecified
    {
      get { return _skillId != null; }
      set 
      {
        // Setting true on an unset skillId stores string.Empty, so the field is then written as a
        // zero-length string; setting the flag to its current state changes nothing.
        if (value == (_skillId == null))
          _skillId = value ? this.skillId : (string)null;
      }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }

    private int? _level;
    [ProtoMember(2, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level ?? default(int); }
      set { _level = value; }
    }
    [XmlIgnoreAttribute]
    [Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      set 
      {
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;
      }
    }
    /// <summary>
    /// protobuf-net finds this private method by its name pattern and omits tag 2 when it returns
    /// false.
    /// </summary>
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    private int? _order;
    [ProtoMember(3, IsRequired = false, Name="order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order
    {
      get { return _order ?? default(int); }
      set { _order = value; }
    }
    [XmlIgnoreAttribute]
    [Browsable(false)]
    public bool orderSpecified
    {
      get { return _order != null; }
      set 
      {
        if (value == (_order == null))
          _order = value ? this.order : (int?)null;
      }
    }
    private bool ShouldSerializeorder() { return orderSpecified; }
    private void Resetorder() { orderSpecified = false; }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
