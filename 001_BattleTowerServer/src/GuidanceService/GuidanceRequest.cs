/*
 * Defines a protobuf-net request with a required request kind at tag 1 and an optional int at tag
 * 2, plus the nested enum of kinds. The kind is always written. The int is written only after it
 * has been assigned or marked specified.
 */
namespace GuidanceService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuidanceRequest")]
  public partial class GuidanceRequest : global::ProtoBuf.IExtensible
  {
    public GuidanceRequest() {}

    /// <summary>
    /// A new instance holds 0 here, which is neither GET_SAVED_PROGRESS (1) nor GIVE_ITEM (2), so
    /// the kind must be set before sending.
    /// </summary>
    private GuidanceRequestType _requestType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GuidanceRequestType requestType
    {
      get { return _requestType; }
      set { _requestType = value; }
    }

    private int? _giveActionId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giveActionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giveActionId
    {
      get { return _giveActionId ?? default(int); }
      set { _giveActionId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool giveActionIdSpecified
    {
      get { return _giveActionId != null; }
      // Marking it specified while unset stores 0 and sends it; clearing it drops the value.
      set { if (value == (_giveActionId == null)) _giveActionId = value ? giveActionId : (int?)null; }
    }
    private bool ShouldSerializegiveActionId() { return giveActionIdSpecified; }
    private void ResetgiveActionId() { giveActionIdSpecified = false; }

    [global::ProtoBuf.ProtoContract(Name=@"GuidanceRequestType")]
    public enum GuidanceRequestType
    {
      /// <summary>
      /// Each ProtoEnum Value sets the number on the wire and matches the C# value beside it.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"GET_SAVED_PROGRESS", Value=1)]
      GET_SAVED_PROGRESS = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"GIVE_ITEM", Value=2)]
      GIVE_ITEM = 2
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
