namespace PlotView
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlotResponse")]
  public partial class PlotResponse : global::ProtoBuf.IExtensible
  {
    public PlotResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
