/*
 * Wraps one group-competition battle request. A GCBattleReqType on tag 2 sits alongside two
 * optional nested payloads: a battle-end request on tag 1 and an HP upload request on tag 3. The
 * nested payloads are null when they are not sent. The request type keeps presence through a
 * nullable backing field and its Specified and ShouldSerialize pair.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCBattleCommonReqMsg")]
  public partial class GCBattleCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public GCBattleCommonReqMsg() {}

    /// <summary>
    /// Null means no battle-end payload is sent. Nothing here ties this field to reqType, so
    /// callers must keep them consistent.
    /// </summary>
    private groupCompetition.GCBattleEndReqMsg _battleEndReq = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleEndReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCBattleEndReqMsg battleEndReq
    {
      get { return _battleEndReq; }
      set { _battleEndReq = value; }
    }

    private groupCompetition.GCBattleReqType? _reqType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCBattleReqType reqType
    {
      // An unset type reads as the enum's default member, and tag 2 is skipped until a value is
      // set.
      get { return _reqType ?? default(groupCompetition.GCBattleReqType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupCompetition.GCBattleReqType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    /// <summary>
    /// Like battleEndReq, this stays null and unwritten on tag 3 unless a payload is assigned.
    /// </summary>
    private groupCompetition.GCUploadHpInfoReqMsg _uploadHpInfoReq = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uploadHpInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCUploadHpInfoReqMsg uploadHpInfoReq
    {
      get { return _uploadHpInfoReq; }
      set { _uploadHpInfoReq = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
