namespace PlotView
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlotProgress")]
  public partial class PlotProgress : global::ProtoBuf.IExtensible
  {
    public PlotProgress() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
