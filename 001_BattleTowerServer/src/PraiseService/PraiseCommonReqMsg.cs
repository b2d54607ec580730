/*
 * Wrapper request grouping a GetPraiseReqMsg, a PraiseSomeoneReqMsg and a PraiseReqType as
 * protobuf-net fields 1 to 3. The two sub-messages are plain references where null means absent,
 * while reqType uses a nullable backing field with a Specified flag. Nothing in this class links
 * reqType to the sub-message that is filled, so any agreement between them is kept outside it.
 */
namespace PraiseService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PraiseCommonReqMsg")]
  public partial class PraiseCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public PraiseCommonReqMsg() {}

    /// <summary>
    /// A null sub-message is not written, and DefaultValue(null) marks null as its default. A
    /// non-null but empty instance is still written, as an empty embedded message.
    /// </summary>
    private PraiseService.GetPraiseReqMsg _getPraiseReqMsg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"getPraiseReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PraiseService.GetPraiseReqMsg getPraiseReqMsg
    {
      get { return _getPraiseReqMsg; }
      set { _getPraiseReqMsg = value; }
    }

    private PraiseService.PraiseSomeoneReqMsg _praiseSomeoneReqMsg = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"praiseSomeoneReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PraiseService.PraiseSomeoneReqMsg praiseSomeoneReqMsg
    {
      get { return _praiseSomeoneReqMsg; }
      set { _praiseSomeoneReqMsg = value; }
    }

    private PraiseService.PraiseReqType? _reqType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PraiseService.PraiseReqType reqType
    {
      // An unset reqType reads as the enum's zero value; check reqTypeSpecified to tell it from an
      // explicit zero.
      get { return _reqType ?? default(PraiseService.PraiseReqType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (PraiseService.PraiseReqType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
