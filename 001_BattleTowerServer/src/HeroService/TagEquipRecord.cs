/*
 * Carries a protobuf message of three optional integers, equipId, levelId and exp, under tags 1 to
 * 3. Each sits in a nullable field, so an unset value and a value of 0 stay distinct. The public
 * getter reports 0 when unset, and the Specified flag tells the two cases apart. protobuf-net
 * writes a field only when its ShouldSerialize method sees a value.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace HeroService
{
  [Serializable, ProtoContract(Name="TagEquipRecord")]
  public class TagEquipRecord : IExtensible
  {
    public TagEquipRecord() {}
    
    private int? _equipId;
    [ProtoMember(1, IsRequired = false, Name="equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipId
    {
      // Returns 0 when the field was never set or was cleared, so a caller who must tell an absent
      // equipId from 0 has to read equipIdSpecified.
      get { return _equipId ?? default(int); }
      set { _equipId = value; }
    }
    [XmlIgnore]
    [Browsable(false)]
    public bool equipIdSpecified
    {
      get { return _equipId != null; }
      set 
      {
        // Acts only when the flag would change state: true on an unset field stores 0, false on a
        // set field clears it; e.g. with equipId 7, setting true keeps 7 and setting false makes
        // it null.
        if (value == (_equipId == null))
          _equipId = value ? this.equipId : (int?)null;
      }
    }
    private bool ShouldSerializeequipId() { return equipIdSpecified; }
    private void ResetequipId() { equipIdSpecified = false; }

    private int? _levelId;
    [ProtoMember(2, IsRequired = false, Name="levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelId
    {
      get { return _levelId ?? default(int); }
      set { _levelId = value; }
    }
    [XmlIgnoreAttribute]
    [Browsable(false)]
    public bool levelIdSpecified
    {
      get { return _levelId != null; }
      set 
      {
        if (value == (_levelId == null))
          _levelId = value ? this.levelId : (int?)null;
      }
    }
    private bool ShouldSerializelevelId() { return levelIdSpecified; }
    private void ResetlevelId() { levelIdSpecified = false; }

    private int? _exp;
    [ProtoMember(3, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp ?? default(int); }
      set { _exp = value; }
    }
    [XmlIgnoreAttribute]
    [Browsable(false)]
    public bool expSpecified
    {
      get { return _exp != null; }
      set 
      {
        if (value == (_exp == null))
          _exp = value ? this.exp : (int?)null;
      }
    }
    private bool ShouldSerializeexp() { return expSpecified; }
    private void Resetexp() { expSpecified = false; }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
