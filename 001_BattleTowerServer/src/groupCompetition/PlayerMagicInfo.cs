/*
 * Wraps a single optional modelId as a protobuf message; PlayerBaseInfo uses this type for its
 * magic field.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerMagicInfo")]
  public partial class PlayerMagicInfo : global::ProtoBuf.IExtensible
  {
    public PlayerMagicInfo() {}

    private int? _modelId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int modelId
    {
      get { return _modelId ?? default(int); }
      set { _modelId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool modelIdSpecified
    {
      get { return _modelId != null; }
      // Setting true on an absent modelId stores 0 and marks it present; setting false drops it,
      // so it is not written.
      set { if (value == (_modelId == null)) _modelId = value ? this.modelId : (int?)null; }
    }
    private bool ShouldSerializemodelId() { return modelIdSpecified; }
    private void ResetmodelId() { modelIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
