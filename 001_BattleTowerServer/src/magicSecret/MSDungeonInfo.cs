/*
 * Carries one optional string key, tag 1, whose presence is tracked apart from its value; an unset
 * key reads as an empty string but is not written.
 */
namespace magicSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MSDungeonInfo")]
  public partial class MSDungeonInfo : global::ProtoBuf.IExtensible
  {
    public MSDungeonInfo() {}

    private string _DungeonKey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"DungeonKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DungeonKey
    {
      get { return _DungeonKey ?? ""; }
      set { _DungeonKey = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool DungeonKeySpecified
    {
      get { return _DungeonKey != null; }
      // Turning DungeonKeySpecified on for an unset key stores an empty string; turning it off
      // drops any key back to null.
      set { if (value == (_DungeonKey == null)) _DungeonKey = value ? this.DungeonKey : (string)null; }
    }
    private bool ShouldSerializeDungeonKey() { return DungeonKeySpecified; }
    private void ResetDungeonKey() { DungeonKeySpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
