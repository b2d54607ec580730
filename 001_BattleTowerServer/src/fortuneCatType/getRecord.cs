/*
 * Describes one entry of the list held by ActivityCommonRspMsg.getRecord: a gold amount on tag 1
 * and a name on tag 2. Both fields are optional and kept nullable, so each Specified property
 * reports whether the value was set or received. Only fields that are present go on the wire.
 */
namespace fortuneCatType
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"getRecord")]
  public partial class getRecord : global::ProtoBuf.IExtensible
  {
    public getRecord() {}

    private int? _getGold;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"getGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int getGold
    {
      // An entry without tag 1 reads as 0 gold.
      get { return _getGold ?? default(int); }
      set { _getGold = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool getGoldSpecified
    {
      get { return _getGold != null; }
      // Example: on a fresh record, getGoldSpecified = true stores 0 and causes tag 1 to be
      // written with 0. Setting it back to false clears the field to null so the tag is skipped
      // again.
      set { if (value == (_getGold == null)) _getGold = value ? this.getGold : (int?)null; }
    }
    private bool ShouldSerializegetGold() { return getGoldSpecified; }
    private void ResetgetGold() { getGoldSpecified = false; }

    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      // Returns "" when no name was set or received, never null.
      get { return _name ?? ""; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
