/*
 * Defines a protobuf-net message holding two required ints, GuideID at tag 1 and Progress at tag
 * 2.
 */
namespace GuidanceService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuidanceProgress")]
  public partial class GuidanceProgress : global::ProtoBuf.IExtensible
  {
    public GuidanceProgress() {}

    /// <summary>
    /// IsRequired makes the serializer always write this field, even when it is 0, unlike the
    /// nullable optional fields that are skipped when unset.
    /// </summary>
    private int _GuideID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideID
    {
      get { return _GuideID; }
      set { _GuideID = value; }
    }

    private int _Progress;
    /// <summary>
    /// The same rule applies here, so a fresh instance sends Progress as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Progress
    {
      get { return _Progress; }
      set { _Progress = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
