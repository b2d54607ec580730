/*
 * Defines the protobuf messages for a skill update. SkillData pairs a required integer skill id
 * with a required additive level. SkillRequest carries a required event type, an optional hero id
 * and a repeated list of SkillData entries. Both classes keep unknown fields in an extension
 * object for round-tripping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace SkillService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillData")]
  public class SkillData : global::ProtoBuf.IExtensible
  {
    public SkillData() {}
    
    private int _skillId;
    /// <summary>
    /// Required, so skillId and additiveLevel are both written even when they are 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private int _additiveLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"additiveLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int additiveLevel
    {
      get { return _additiveLevel; }
      set { _additiveLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillRequest")]
  public class SkillRequest : global::ProtoBuf.IExtensible
  {
    public SkillRequest() {}
    
    /// <summary>
    /// Readonly with no setter: deserialization adds entries to this list, and callers add to it
    /// rather than assign a new one. An empty list writes nothing.
    /// </summary>
    private readonly List<SkillData> _updateSkillList = new List<SkillData>();
    /// <summary>
    /// Tag 3 is declared before tags 1 and 2; the tag numbers, not the declaration order, decide
    /// how fields are matched on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"updateSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SkillData> updateSkillList
    {
      get { return _updateSkillList; }
    }
  
    private SkillService.SkillEventType _eventType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SkillService.SkillEventType eventType
    {
      get { return _eventType; }
      set { _eventType = value; }
    }
    private string _heroId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string heroId
    {
      // Reads "" when absent; heroIdSpecified tells an explicit empty id from a missing one.
      get { return _heroId ?? string.Empty; }
      set { _heroId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool heroIdSpecified
    {
      get { return _heroId != null; }
      set { if (value == (_heroId == null)) _heroId = value ? this.heroId : null; }
    }
    private void ResetheroId() { heroIdSpecified = false; }
    private bool ShouldSerializeheroId() { return heroIdSpecified; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
