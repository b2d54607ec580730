/*
 * Request message whose single optional field selects the request kind, using the nested
 * PlotRequestType enum.
 */
namespace PlotView
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlotRequest")]
  public partial class PlotRequest : global::ProtoBuf.IExtensible
  {
    public PlotRequest() {}

    private PlotView.PlotRequest.PlotRequestType? _requestType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PlotView.PlotRequest.PlotRequestType requestType
    {
      // The enum has no member with value 0, so an unset field returns (PlotRequestType)0, which
      // matches no named member. Check requestTypeSpecified rather than comparing the result with
      // FETCH_LATEST_PROGRESS.
      get { return _requestType ?? default(PlotView.PlotRequest.PlotRequestType); }
      set { _requestType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestTypeSpecified
    {
      get { return _requestType != null; }
      set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (PlotView.PlotRequest.PlotRequestType?)null; }
    }
    private bool ShouldSerializerequestType() { return requestTypeSpecified; }
    private void ResetrequestType() { requestTypeSpecified = false; }

    [global::ProtoBuf.ProtoContract(Name=@"PlotRequestType")]
    public enum PlotRequestType
    {
      /// <summary>
      /// The ProtoEnum Value must stay equal to the C# constant, since that number is what goes on
      /// the wire for this member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"FETCH_LATEST_PROGRESS", Value=1)]
      FETCH_LATEST_PROGRESS = 1,
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
