/*
 * Holds an x/y pair that CommonReqMsg carries in its position field. Both coordinates are required
 * members on tags 1 and 2 and have no presence flags.
 */
namespace groupCompetition
{
  /// <summary>
  /// A point in the team waiting area (scene units), sent when entering and moving there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AreaPosition")]
  public partial class AreaPosition : global::ProtoBuf.IExtensible
  {
    public AreaPosition() {}

    private float _x;
    /// <summary>
    /// IsRequired together with FixedSize writes x on every serialization as a 4-byte float, even
    /// when it is 0. An untouched coordinate stays 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x; }
      set { _x = value; }
    }
    private float _y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y; }
      set { _y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
