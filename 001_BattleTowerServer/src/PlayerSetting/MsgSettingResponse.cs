namespace PlayerSetting
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSettingResponse")]
  public partial class MsgSettingResponse : global::ProtoBuf.IExtensible
  {
    public MsgSettingResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
