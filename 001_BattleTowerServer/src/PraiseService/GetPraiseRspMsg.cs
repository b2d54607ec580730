namespace PraiseService {

  /// <summary>
  /// Reply to a praise lookup: how many praises the player has.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetPraiseRspMsg")]
  public partial class GetPraiseRspMsg : global::ProtoBuf.IExtensible {
    public GetPraiseRspMsg() {}

    private int _praiseNum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"praiseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int praiseNum {
      get { return _praiseNum; }
      set { _praiseNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
