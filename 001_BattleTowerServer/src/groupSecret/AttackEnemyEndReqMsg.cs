namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttackEnemyEndReqMsg")]
  public partial class AttackEnemyEndReqMsg : global::ProtoBuf.IExtensible
  {
    public AttackEnemyEndReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
