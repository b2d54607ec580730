/*
 * Defines the protobuf-net wire messages for equipment events. EquipRequest carries an event type
 * plus optional role, index, item and bag-slot identifiers and lists of EquipData and TagMate;
 * EquipResponse returns the event type with an error code, result lists and optional text fields.
 * Every optional scalar follows one pattern: a nullable backing field, a getter that falls back to
 * 0 or an empty string, a Specified flag that reports and toggles presence, and private
 * ShouldSerialize/Reset methods that the serializer finds by name to skip unset members. Repeated
 * fields are read-only list instances that deserialization fills in place, so callers add to them
 * rather than replace them.
 */
using System;
namespace EquipService
{
  /// <summary>
  /// eventType is the only required member of the request, so it is written even when left at the
  /// enum's default value; every other member can be absent on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipRequest")]
  public class EquipRequest : global::ProtoBuf.IExtensible
  {
    
    private EquipService.EquipEventType _eventType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EquipService.EquipEventType eventType
    {
      get { return _eventType; }
      set { _eventType = value; }
    }
    private string _roleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
      // An unset roleId reads as an empty string, so an unset id and an empty one look the same
      // unless roleIdSpecified is checked.
      get { return _roleId ?? ""; }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // The setter acts only when the requested state differs from the current one. Setting true
      // on an unset field stores the getter's fallback (an empty string), so that empty string is
      // then sent. Setting false clears the field to null, and setting true when it is already set
      // leaves the value alone.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (string)null; }
    }
    /// <summary>
    /// Returning false here makes the serializer omit tag 2 from the output.
    /// </summary>
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }
    
    /// <summary>
    /// Readonly and getter-only: deserialization appends to this existing list, and an absent tag 3
    /// leaves it empty rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EquipService.EquipData> _equipData = new global::System.Collections.Generic.List<EquipService.EquipData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"equipData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipService.EquipData> equipData
    {
      get { return _equipData; }
    }
  
    private int? _equipIndex;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipIndex
    {
      // An unset index reads as 0, the same as an explicit 0, so equipIndexSpecified is the only
      // way to tell them apart.
      get { return _equipIndex ?? default(int); }
      set { _equipIndex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equipIndexSpecified
    {
      get { return _equipIndex != null; }
      // For example, with _equipIndex null, equipIndexSpecified = true stores 0 so the index is
      // sent as 0; a later equipIndexSpecified = false drops it again.
      set { if (value == (_equipIndex == null)) _equipIndex =  value ? this.equipIndex : (int?)null; }
    }
    private bool ShouldSerializeequipIndex() { return equipIndexSpecified; }
    private void ResetequipIndex() { equipIndexSpecified = false; }
    
    /// <summary>
    /// Tag numbers, not declaration order, fix the wire layout, so mate (tag 6) can be declared
    /// before equipId (tag 5) without changing the encoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EquipService.TagMate> _mate = new global::System.Collections.Generic.List<EquipService.TagMate>();
    [global::ProtoBuf.ProtoMember(6, Name=@"mate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipService.TagMate> mate
    {
      get { return _mate; }
    }
  
    private int? _equipId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipId
    {
      get { return _equipId ?? default(int); }
      set { _equipId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equipIdSpecified
    {
      get { return _equipId != null; }
      set { if (value == (_equipId == null)) _equipId =  value ? this.equipId : (int?)null; }
    }
    private bool ShouldSerializeequipId() { return equipIdSpecified; }
    private void ResetequipId() { equipIdSpecified = false; }
    
    private int? _bagSlotId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bagSlotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bagSlotId
    {
      get { return _bagSlotId ?? default(int); }
      set { _bagSlotId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bagSlotIdSpecified
    {
      get { return _bagSlotId != null; }
      set { if (value == (_bagSlotId == null)) _bagSlotId =  value ? this.bagSlotId : (int?)null; }
    }
    private bool ShouldSerializebagSlotId() { return bagSlotIdSpecified; }
    private void ResetbagSlotId() { bagSlotIdSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net keeps fields with unrecognised tags in extensionObject, creating it lazily only
    /// when createIfMissing is true, so those fields survive a read-and-write round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the request, both eventType and error are required and always written. The two messages
  /// share meaning only for tags 1 to 3, because equipIndex moves to tag 5 here and tags 4 and 6 to
  /// 8 carry different fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipResponse")]
  public class EquipResponse : global::ProtoBuf.IExtensible
  {
    
    private EquipService.EquipEventType _eventType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EquipService.EquipEventType eventType
    {
      get { return _eventType; }
      set { _eventType = value; }
    }
    private string _roleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
      get { return _roleId ?? ""; }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (string)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }
    
    private readonly global::System.Collections.Generic.List<EquipService.EquipData> _equipData = new global::System.Collections.Generic.List<EquipService.EquipData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"equipData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipService.EquipData> equipData
    {
      get { return _equipData; }
    }
  
    /// <summary>
    /// error has no Specified pair, so a response built without assigning it still sends the enum's
    /// default value.
    /// </summary>
    private ErrorService.ErrorType _error;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorService.ErrorType error
    {
      get { return _error; }
      set { _error = value; }
    }
    private int? _equipIndex;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"equipIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipIndex
    {
      get { return _equipIndex ?? default(int); }
      set { _equipIndex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equipIndexSpecified
    {
      get { return _equipIndex != null; }
      set { if (value == (_equipIndex == null)) _equipIndex =  value ? this.equipIndex : (int?)null; }
    }
    private bool ShouldSerializeequipIndex() { return equipIndexSpecified; }
    private void ResetequipIndex() { equipIndexSpecified = false; }
    
    /// <summary>
    /// Each index is written as a plain varint because of TwosComplement, so a negative value takes
    /// ten bytes. The list starts empty and is filled in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _oneKeySuccessIndex = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"oneKeySuccessIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> oneKeySuccessIndex
    {
      get { return _oneKeySuccessIndex; }
    }
  
    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      // Like roleId, an unset tipMsg reads as an empty string; tipMsgSpecified reports whether tag
      // 7 will actually be written.
      get { return _tipMsg ?? ""; }
      set { _tipMsg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipMsgSpecified
    {
      get { return _tipMsg != null; }
      set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : (string)null; }
    }
    private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
    private void ResettipMsg() { tipMsgSpecified = false; }
    
    private string _openSkillId;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"openSkillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openSkillId
    {
      get { return _openSkillId ?? ""; }
      set { _openSkillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool openSkillIdSpecified
    {
      get { return _openSkillId != null; }
      set { if (value == (_openSkillId == null)) _openSkillId = value ? this.openSkillId : (string)null; }
    }
    private bool ShouldSerializeopenSkillId() { return openSkillIdSpecified; }
    private void ResetopenSkillId() { openSkillIdSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
