/*
 * Defines a protobuf-net message whose only content is a repeated list of ArmyHurtStruct entries
 * at tag 1.
 */
namespace GroupCopyCmd
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HurtRankRspMsg")]
  public partial class HurtRankRspMsg : global::ProtoBuf.IExtensible
  {
    public HurtRankRspMsg() {}

    /// <summary>
    /// The list is created once and never replaced, so it is never null; deserialization appends to
    /// it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GroupCopyCmd.ArmyHurtStruct> _rankData = new global::System.Collections.Generic.List<GroupCopyCmd.ArmyHurtStruct>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GroupCopyCmd.ArmyHurtStruct> rankData
    {
      get { return _rankData; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
