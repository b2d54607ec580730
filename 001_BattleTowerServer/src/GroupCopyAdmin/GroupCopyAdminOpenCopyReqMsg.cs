/*
 * Carries one optional string, mapId, as a protobuf message. A null backing field means absent, so
 * an unset mapId reads as an empty string but is left out of the encoded bytes.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyAdminOpenCopyReqMsg")]
  public partial class GroupCopyAdminOpenCopyReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupCopyAdminOpenCopyReqMsg() {}

    private string _mapId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mapId
    {
      get { return _mapId ?? ""; }
      set { _mapId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified
    {
      get { return _mapId != null; }
      // Changes presence only when the new value differs from the current state. Setting true on
      // an unset field stores "", so the field is then written as empty; setting false drops the
      // value.
      set { if (value == (_mapId == null)) _mapId = value ? this.mapId : (string)null; }
    }
    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
