/*
 * Task response holding an optional task id, an ETaskRequestType as responseType, an
 * eTaskResultType result code and a repeated list of TaskInfo records. The scalar fields are
 * nullable, so each can be left out on its own. taskList always exists as a list and adds nothing
 * to the encoding when it is empty.
 */
namespace TaskService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgTaskResponse")]
  public partial class MsgTaskResponse : global::ProtoBuf.IExtensible
  {
    public MsgTaskResponse() {}

    /// <summary>
    /// The field number, name and encoding match MsgTaskRequest.TaskId.
    /// </summary>
    private int? _TaskId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TaskId
    {
      get { return _TaskId ?? default(int); }
      set { _TaskId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool TaskIdSpecified
    {
      get { return _TaskId != null; }
      set { if (value == (_TaskId == null)) _TaskId = value ? this.TaskId : (int?)null; }
    }
    private bool ShouldSerializeTaskId() { return TaskIdSpecified; }
    private void ResetTaskId() { TaskIdSpecified = false; }

    /// <summary>
    /// Uses the same enum type as the request's requestType, stored here under tag 2.
    /// </summary>
    private TaskService.ETaskRequestType? _responseType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"responseType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TaskService.ETaskRequestType responseType
    {
      get { return _responseType ?? default(TaskService.ETaskRequestType); }
      set { _responseType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool responseTypeSpecified
    {
      get { return _responseType != null; }
      set { if (value == (_responseType == null)) _responseType = value ? this.responseType : (TaskService.ETaskRequestType?)null; }
    }
    private bool ShouldSerializeresponseType() { return responseTypeSpecified; }
    private void ResetresponseType() { responseTypeSpecified = false; }

    private TaskService.eTaskResultType? _resultType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TaskService.eTaskResultType resultType
    {
      // An unset result reads as the enum's zero member; resultTypeSpecified tells whether a
      // result was actually sent.
      get { return _resultType ?? default(TaskService.eTaskResultType); }
      set { _resultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTypeSpecified
    {
      get { return _resultType != null; }
      set { if (value == (_resultType == null)) _resultType = value ? this.resultType : (TaskService.eTaskResultType?)null; }
    }
    private bool ShouldSerializeresultType() { return resultTypeSpecified; }
    private void ResetresultType() { resultTypeSpecified = false; }

    /// <summary>
    /// The list is readonly and has no setter, so decoding appends to it. Decoding into an instance
    /// that already has entries adds to them rather than replacing them; callers change the
    /// contents through Add or Clear.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskService.TaskInfo> _taskList = new global::System.Collections.Generic.List<TaskService.TaskInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"taskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskService.TaskInfo> taskList
    {
      get { return _taskList; }
    }

    /// <summary>
    /// Unknown fields read from the wire are held here and written back out when the message is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
