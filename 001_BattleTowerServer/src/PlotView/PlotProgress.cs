/*
 * Pairs a plot identifier string (field 1) with an integer progress value (field 2) for
 * protobuf-net; PlotResponse carries a list of these. Both use nullable backing fields, where null
 * means the value was never received or assigned. A null value makes the matching ShouldSerialize
 * method return false, so the field is skipped on write.
 */
namespace PlotView
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlotProgress")]
  public partial class PlotProgress : global::ProtoBuf.IExtensible
  {
    public PlotProgress() {}

    private string _PlotID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlotID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PlotID
    {
      get { return _PlotID ?? ""; }
      set { _PlotID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool PlotIDSpecified
    {
      get { return _PlotID != null; }
      // Turning PlotIDSpecified on from unset stores "", so an empty PlotID is then written
      // explicitly.
      set { if (value == (_PlotID == null)) _PlotID = value ? this.PlotID : (string)null; }
    }
    private bool ShouldSerializePlotID() { return PlotIDSpecified; }
    private void ResetPlotID() { PlotIDSpecified = false; }

    private int? _Progress;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Progress
    {
      // An absent Progress reads as 0, so a receiver cannot tell "no progress sent" from progress
      // 0 without checking ProgressSpecified.
      get { return _Progress ?? default(int); }
      set { _Progress = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ProgressSpecified
    {
      get { return _Progress != null; }
      set { if (value == (_Progress == null)) _Progress = value ? this.Progress : (int?)null; }
    }
    private bool ShouldSerializeProgress() { return ProgressSpecified; }
    private void ResetProgress() { ProgressSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
