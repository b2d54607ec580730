/*
 * Holds a protobuf-net reply with two ints, defendTimes under tag 1 and getDefendRewardKeyNum
 * under tag 2, each kept in a nullable field.
 */
namespace groupSecret
{
  /// <summary>
  /// Reply to taking the defence record reward: how many defences it counted and the keys it gave.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetDefendRecordRewardRspMsg")]
  public partial class GetDefendRecordRewardRspMsg : global::ProtoBuf.IExtensible
  {
    public GetDefendRecordRewardRspMsg() {}

    /// <summary>
    /// Neither int has a Specified flag or ShouldSerialize method, so readers of this class see 0
    /// both when the sender wrote 0 and when it wrote nothing.
    /// </summary>
    private int? _defendTimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"defendTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defendTimes
    {
      get { return _defendTimes ?? default(int); }
      set { _defendTimes = value; }
    }

    /// <summary>
    /// Independent of defendTimes; nothing here derives one value from the other.
    /// </summary>
    private int? _getDefendRewardKeyNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"getDefendRewardKeyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int getDefendRewardKeyNum
    {
      get { return _getDefendRewardKeyNum ?? default(int); }
      set { _getDefendRewardKeyNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
