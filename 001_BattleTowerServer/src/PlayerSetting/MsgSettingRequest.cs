namespace PlayerSetting
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSettingRequest")]
  public partial class MsgSettingRequest : global::ProtoBuf.IExtensible
  {
    public MsgSettingRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
