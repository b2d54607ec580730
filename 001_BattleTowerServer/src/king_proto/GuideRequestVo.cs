/*
 * Pairs two optional integers, under tags 1 and 2, as one element of the batch list in
 * GuideRequest. Both use nullable backing fields, so an element may carry either value, both or
 * neither, and the Specified properties report which.
 */
namespace king_proto
{
  /// <summary>
  /// One trigger cue for the server: the trigger type (a battle order) and its value (the plot id).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuideRequestVo")]
  public partial class GuideRequestVo : global::ProtoBuf.IExtensible
  {
    public GuideRequestVo() {}

    private int? _triggerType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"triggerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int triggerType
    {
      // A missing triggerType reads as 0, so code that branches on this value must check
      // triggerTypeSpecified if 0 is a real type.
      get { return _triggerType ?? default(int); }
      set { _triggerType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool triggerTypeSpecified
    {
      get { return _triggerType != null; }
      set { if (value == (_triggerType == null)) _triggerType = value ? this.triggerType : (int?)null; }
    }
    private bool ShouldSerializetriggerType() { return triggerTypeSpecified; }
    private void ResettriggerType() { triggerTypeSpecified = false; }

    private int? _triggerValue;
    /// <summary>
    /// As a plain varint, values 0 to 127 fit in one byte and negative values take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"triggerValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int triggerValue
    {
      get { return _triggerValue ?? default(int); }
      set { _triggerValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool triggerValueSpecified
    {
      get { return _triggerValue != null; }
      // Example: set triggerValue to 5, then triggerValueSpecified to false; the field becomes
      // null, reads as 0, and tag 2 is not written.
      set { if (value == (_triggerValue == null)) _triggerValue = value ? this.triggerValue : (int?)null; }
    }
    private bool ShouldSerializetriggerValue() { return triggerValueSpecified; }
    private void ResettriggerValue() { triggerValueSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
