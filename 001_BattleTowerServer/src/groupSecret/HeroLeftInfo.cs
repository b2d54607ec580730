/*
 * Carries one hero's id with its remaining energy and life as a protobuf-net message whose fields
 * are all optional. Each field keeps a nullable backing value, so "never set" and "set to the
 * default" stay distinct. The getters hide the null behind "" or 0, the Specified flags expose it,
 * and protobuf-net calls the ShouldSerialize methods so that only fields that were set are
 * written.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroLeftInfo")]
  public partial class HeroLeftInfo : global::ProtoBuf.IExtensible
  {
    public HeroLeftInfo() {}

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
      // This acts only when asked to change state. True on an unset id stores the getter's "", so
      // an empty id will be written. False clears it to null. A request that matches the current
      // state does nothing.
      set { if (value == (_id == null)) _id = value ? this.id : (string)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private int? _leftEnergy;
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative value such as -1 costs ten bytes on the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftEnergy
    {
      get { return _leftEnergy ?? default(int); }
      set { _leftEnergy = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leftEnergySpecified
    {
      get { return _leftEnergy != null; }
      // Example: with nothing assigned, setting this true stores 0, and leftEnergy = 0 is then
      // serialized instead of omitted.
      set { if (value == (_leftEnergy == null)) _leftEnergy = value ? this.leftEnergy : (int?)null; }
    }
    private bool ShouldSerializeleftEnergy() { return leftEnergySpecified; }
    private void ResetleftEnergy() { leftEnergySpecified = false; }

    private int? _leftLife;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leftLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftLife
    {
      get { return _leftLife ?? default(int); }
      set { _leftLife = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leftLifeSpecified
    {
      get { return _leftLife != null; }
      set { if (value == (_leftLife == null)) _leftLife = value ? this.leftLife : (int?)null; }
    }
    private bool ShouldSerializeleftLife() { return leftLifeSpecified; }
    private void ResetleftLife() { leftLifeSpecified = false; }

    /// <summary>
    /// Holds fields read from the wire that this contract has no member for, so they are kept
    /// through a read and a rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
