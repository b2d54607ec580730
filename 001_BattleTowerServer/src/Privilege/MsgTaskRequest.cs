/*
 * Task request carrying an optional task id (tag 1) and an optional ETaskRequestType (tag 2). Both
 * are written as varints, and each is omitted while its nullable backing field is null.
 */
namespace TaskService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgTaskRequest")]
  public partial class MsgTaskRequest : global::ProtoBuf.IExtensible
  {
    public MsgTaskRequest() {}

    private int? _TaskId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TaskId
    {
      // Returns 0 when absent, so a caller that must reject a missing id has to test
      // TaskIdSpecified rather than the value.
      get { return _TaskId ?? default(int); }
      set { _TaskId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool TaskIdSpecified
    {
      get { return _TaskId != null; }
      // Example: with _TaskId null, assigning true stores 0 and the id is then sent as 0.
      // Assigning false afterwards clears it back to null, and it is omitted.
      set { if (value == (_TaskId == null)) _TaskId = value ? this.TaskId : (int?)null; }
    }
    private bool ShouldSerializeTaskId() { return TaskIdSpecified; }
    /// <summary>
    /// Called by the serializer to put the field back into the unset state.
    /// </summary>
    private void ResetTaskId() { TaskIdSpecified = false; }

    private TaskService.ETaskRequestType? _requestType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TaskService.ETaskRequestType requestType
    {
      get { return _requestType ?? default(TaskService.ETaskRequestType); }
      set { _requestType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestTypeSpecified
    {
      get { return _requestType != null; }
      set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (TaskService.ETaskRequestType?)null; }
    }
    private bool ShouldSerializerequestType() { return requestTypeSpecified; }
    private void ResetrequestType() { requestTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
