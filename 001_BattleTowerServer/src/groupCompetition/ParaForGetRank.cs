/*
 * Holds one optional int, eventsType, as protobuf field 1, with its presence kept in a nullable
 * backing field.
 */
namespace groupCompetition
{
  /// <summary>
  /// Which stage's ranking a GC_GET_*_RANK request asks for (eventsType: the stage number, one
  /// above GCompMatchTopType).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ParaForGetRank")]
  public partial class ParaForGetRank : global::ProtoBuf.IExtensible
  {
    public ParaForGetRank() {}

    private int? _eventsType;
    /// <summary>
    /// TwosComplement encodes the int as a varint, so small non-negative values take one byte while
    /// any negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventsType
    {
      get { return _eventsType ?? default(int); }
      set { _eventsType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eventsTypeSpecified
    {
      get { return _eventsType != null; }
      // Setting this true while eventsType is absent stores 0, which is then written as a present
      // field with value 0.
      set { if (value == (_eventsType == null)) _eventsType = value ? this.eventsType : (int?)null; }
    }
    private bool ShouldSerializeeventsType() { return eventsTypeSpecified; }
    private void ReseteventsType() { eventsTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
