/*
 * Defines a protobuf-net entry with two optional strings, id at tag 1 and jsonData at tag 2,
 * carried inside MsgDataSyn's list. Each string is null when absent, and the getters turn that
 * into an empty string. The Specified and ShouldSerialize members keep absent strings off the
 * wire.
 */
namespace DataSyn
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SynData")]
  public partial class SynData : global::ProtoBuf.IExtensible
  {
    public SynData() {}

    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id ?? ""; }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (string)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private string _jsonData;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"jsonData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string jsonData
    {
      // An empty string comes back both when the field is absent and when it arrived empty;
      // jsonDataSpecified separates the two cases.
      get { return _jsonData ?? ""; }
      set { _jsonData = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool jsonDataSpecified
    {
      get { return _jsonData != null; }
      set { if (value == (_jsonData == null)) _jsonData = value ? this.jsonData : (string)null; }
    }
    private bool ShouldSerializejsonData() { return jsonDataSpecified; }
    private void ResetjsonData() { jsonDataSpecified = false; }

    /// <summary>
    /// Holds fields outside this contract so they are written back unchanged when the entry is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
