namespace PlotView
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlotRequest")]
  public partial class PlotRequest : global::ProtoBuf.IExtensible
  {
    public PlotRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
