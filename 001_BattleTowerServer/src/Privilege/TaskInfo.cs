/*
 * Progress record for one task, as listed in MsgTaskResponse.taskList. It holds three optional
 * ints, canGetReward, currentProgress and taskId, under tags 1 to 3, and fields are written in tag
 * order, so taskId comes last.
 */
namespace TaskService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskInfo")]
  public partial class TaskInfo : global::ProtoBuf.IExtensible
  {
    public TaskInfo() {}

    private int? _canGetReward;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"canGetReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int canGetReward
    {
      // canGetReward is an int rather than a bool. Any integer is accepted, and the getter returns
      // 0 when the field was not sent.
      get { return _canGetReward ?? default(int); }
      set { _canGetReward = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool canGetRewardSpecified
    {
      get { return _canGetReward != null; }
      set { if (value == (_canGetReward == null)) _canGetReward = value ? this.canGetReward : (int?)null; }
    }
    private bool ShouldSerializecanGetReward() { return canGetRewardSpecified; }
    private void ResetcanGetReward() { canGetRewardSpecified = false; }

    private int? _currentProgress;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currentProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentProgress
    {
      // A 0 here may mean no progress was sent or that progress 0 was sent;
      // currentProgressSpecified separates the two.
      get { return _currentProgress ?? default(int); }
      set { _currentProgress = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currentProgressSpecified
    {
      get { return _currentProgress != null; }
      set { if (value == (_currentProgress == null)) _currentProgress = value ? this.currentProgress : (int?)null; }
    }
    private bool ShouldSerializecurrentProgress() { return currentProgressSpecified; }
    private void ResetcurrentProgress() { currentProgressSpecified = false; }

    /// <summary>
    /// Lower-case taskId, unlike TaskId on MsgTaskRequest and MsgTaskResponse. Code must use this
    /// exact member name, and the proto name matches it.
    /// </summary>
    private int? _taskId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int taskId
    {
      get { return _taskId ?? default(int); }
      set { _taskId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool taskIdSpecified
    {
      get { return _taskId != null; }
      // Example: after taskId = 7, assigning false sets the field to null and the getter returns
      // 0. Assigning true then stores 0, not 7.
      set { if (value == (_taskId == null)) _taskId = value ? this.taskId : (int?)null; }
    }
    private bool ShouldSerializetaskId() { return taskIdSpecified; }
    private void ResettaskId() { taskIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
