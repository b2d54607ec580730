/*
 * Response message holding a repeated list of PlotProgress entries as protobuf-net field 1.
 */
namespace PlotView
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlotResponse")]
  public partial class PlotResponse : global::ProtoBuf.IExtensible
  {
    public PlotResponse() {}

    /// <summary>
    /// The list is readonly and created up front, so it is never null. Deserialization adds entries
    /// to it rather than replacing it, and an empty list writes nothing. With no setter, callers
    /// fill it through Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PlotView.PlotProgress> _savedProgress = new global::System.Collections.Generic.List<PlotView.PlotProgress>();
    [global::ProtoBuf.ProtoMember(1, Name=@"savedProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlotView.PlotProgress> savedProgress
    {
      get { return _savedProgress; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
