/*
 * Wraps a groupSecret match request in one protobuf-net message: AttackEnemyEndReqMsg under tag 1,
 * AttackEnemyStartReqMsg under tag 2, a MatchRequestType under tag 3 and a version string under
 * tag 4. It follows the layout of GroupSecretCommonReqMsg but with its own tag numbers, so bytes
 * of one read as the other would misplace fields.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupSecretMatchCommonReqMsg")]
  public partial class GroupSecretMatchCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupSecretMatchCommonReqMsg() {}

    /// <summary>
    /// Null unless a sender fills it; with DefaultValue(null), a null slot is skipped when writing.
    /// </summary>
    private groupSecret.AttackEnemyEndReqMsg _attackEndReq = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attackEndReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.AttackEnemyEndReqMsg attackEndReq
    {
      get { return _attackEndReq; }
      set { _attackEndReq = value; }
    }

    /// <summary>
    /// The end request takes tag 1 and the start request tag 2; the numbers, not the declaration
    /// order, are what the wire carries.
    /// </summary>
    private groupSecret.AttackEnemyStartReqMsg _attackStartReq = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attackStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.AttackEnemyStartReqMsg attackStartReq
    {
      get { return _attackStartReq; }
      set { _attackStartReq = value; }
    }

    /// <summary>
    /// Nothing links reqType to the two slots, and an unset reqType reads as
    /// default(MatchRequestType) with reqTypeSpecified false.
    /// </summary>
    private groupSecret.MatchRequestType? _reqType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupSecret.MatchRequestType reqType
    {
      get { return _reqType ?? default(groupSecret.MatchRequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupSecret.MatchRequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    /// <summary>
    /// Tag 4 here but tag 9 in GroupSecretCommonReqMsg; an unset version reads as an empty string.
    /// </summary>
    private string _version;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      get { return _version ?? ""; }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null)) _version = value ? this.version : (string)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
