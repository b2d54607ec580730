/*
 * Defines a protobuf-net reply carrying a repeated list of GuidanceProgress entries at tag 1 and
 * an optional tip string at tag 2.
 */
namespace GuidanceService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuidanceResponse")]
  public partial class GuidanceResponse : global::ProtoBuf.IExtensible
  {
    public GuidanceResponse() {}

    /// <summary>
    /// Read-only and never null; reading a message appends entries, and each entry's two fields are
    /// always written because they are required.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::GuidanceService.GuidanceProgress> _savedProgress = new global::System.Collections.Generic.List<global::GuidanceService.GuidanceProgress>();
    [global::ProtoBuf.ProtoMember(1, Name=@"savedProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::GuidanceService.GuidanceProgress> savedProgress
    {
      get { return _savedProgress; }
    }

    private string _tip;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tip
    {
      // Null reads as string.Empty; assigning any string, even an empty one, makes tipSpecified
      // true and sends tag 2.
      get { return _tip ?? string.Empty; }
      set { _tip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipSpecified
    {
      get { return _tip != null; }
      // Clearing presence sets the tip back to null; turning it on while unset stores an empty
      // string.
      set { if (value == (_tip == null)) _tip = value ? tip : null; }
    }
    private bool ShouldSerializetip() { return tipSpecified; }
    private void Resettip() { tipSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
