namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeDefendTeamReqMsg")]
  public partial class ChangeDefendTeamReqMsg : global::ProtoBuf.IExtensible
  {
    public ChangeDefendTeamReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
