/*
 * Defines a protobuf-net sync message: a repeated list of SynData entries at tag 1, then optional
 * groupId and optMap strings, an optional eSynOpType, an optional eSynType and an optional int
 * version. Each optional member keeps its value in a nullable field where null means absent. The
 * getter substitutes a default, the Specified property exposes presence, and ShouldSerialize lets
 * protobuf-net write only present values. Fields the contract does not name are held in
 * extensionObject, so they survive a read-then-write round trip.
 */
namespace DataSyn
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgDataSyn")]
  public partial class MsgDataSyn : global::ProtoBuf.IExtensible
  {
    public MsgDataSyn() {}

    /// <summary>
    /// Readonly and created with the object, so it is never null. Each SynData is written as its
    /// own length-delimited tag-1 entry, and an empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DataSyn.SynData> _SynData = new global::System.Collections.Generic.List<DataSyn.SynData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"SynData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DataSyn.SynData> SynData
    {
      get { return _SynData; }
    }

    private string _groupId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string groupId
    {
      // Returns an empty string when unset, so use groupIdSpecified to tell an absent id from one
      // that was sent empty.
      get { return _groupId ?? ""; }
      set { _groupId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupIdSpecified
    {
      get { return _groupId != null; }
      // Example: with groupId unset, setting true stores the getter's "" and the field is then
      // written with length 0; setting false drops any value.
      set { if (value == (_groupId == null)) _groupId = value ? this.groupId : (string)null; }
    }
    private bool ShouldSerializegroupId() { return groupIdSpecified; }
    private void ResetgroupId() { groupIdSpecified = false; }

    private string _optMap;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"optMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string optMap
    {
      get { return _optMap ?? ""; }
      set { _optMap = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool optMapSpecified
    {
      get { return _optMap != null; }
      set { if (value == (_optMap == null)) _optMap = value ? this.optMap : (string)null; }
    }
    private bool ShouldSerializeoptMap() { return optMapSpecified; }
    private void ResetoptMap() { optMapSpecified = false; }

    private DataSyn.eSynOpType? _synOpType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"synOpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DataSyn.eSynOpType synOpType
    {
      get { return _synOpType ?? default(DataSyn.eSynOpType); }
      set { _synOpType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool synOpTypeSpecified
    {
      get { return _synOpType != null; }
      set { if (value == (_synOpType == null)) _synOpType = value ? this.synOpType : (DataSyn.eSynOpType?)null; }
    }
    private bool ShouldSerializesynOpType() { return synOpTypeSpecified; }
    private void ResetsynOpType() { synOpTypeSpecified = false; }

    private DataSyn.eSynType? _synType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"synType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DataSyn.eSynType synType
    {
      // When unset this yields default(eSynType), which is 0 and matches none of the declared
      // members, since they start at 1.
      get { return _synType ?? default(DataSyn.eSynType); }
      set { _synType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool synTypeSpecified
    {
      get { return _synType != null; }
      set { if (value == (_synType == null)) _synType = value ? this.synType : (DataSyn.eSynType?)null; }
    }
    private bool ShouldSerializesynType() { return synTypeSpecified; }
    private void ResetsynType() { synTypeSpecified = false; }

    private int? _version;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int version
    {
      // An unset version reads as 0; versionSpecified is the only way to see whether a version
      // arrived.
      get { return _version ?? default(int); }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null)) _version = value ? this.version : (int?)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    /// <summary>
    /// Created by Extensible.GetExtensionObject only when createIfMissing is true, so it stays null
    /// for messages without unknown fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
