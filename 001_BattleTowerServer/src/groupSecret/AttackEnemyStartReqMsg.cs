namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttackEnemyStartReqMsg")]
  public partial class AttackEnemyStartReqMsg : global::ProtoBuf.IExtensible
  {
    public AttackEnemyStartReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
