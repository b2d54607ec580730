/*
 * Carries one task reply as a protobuf-net message with four optional fields: id, reslutType,
 * reslutValue and responseType. Each value sits in a nullable or reference backing field, so
 * "never set" stays distinct from "set to the default". The public getter hides that difference by
 * returning 0, the enum's zero value or "". The matching Specified property, ShouldSerialize
 * method and Reset method all read or clear that same backing field.
 */
namespace Task
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskResponse")]
  public partial class TaskResponse : global::ProtoBuf.IExtensible
  {
    public TaskResponse() {}

    private int? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      // When _id is null this returns 0, so a reply with id 0 and one with no id look the same
      // here; check idSpecified to tell them apart.
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // Acts only when the requested state differs from the current one. Setting true on an unset
      // field stores the getter's value (0), so 0 becomes present on the wire; setting false puts
      // the field back to null.
      set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by naming convention and uses it to decide whether field 1 is
    /// written, so an unset id is left out of the output entirely.
    /// </summary>
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private Task.eTaskResultType? _reslutType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reslutType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Task.eTaskResultType reslutType
    {
      get { return _reslutType ?? default(Task.eTaskResultType); }
      set { _reslutType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reslutTypeSpecified
    {
      get { return _reslutType != null; }
      set { if (value == (_reslutType == null)) _reslutType = value ? this.reslutType : (Task.eTaskResultType?)null; }
    }
    private bool ShouldSerializereslutType() { return reslutTypeSpecified; }
    private void ResetreslutType() { reslutTypeSpecified = false; }

    private string _reslutValue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reslutValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reslutValue
    {
      get { return _reslutValue ?? ""; }
      set { _reslutValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reslutValueSpecified
    {
      get { return _reslutValue != null; }
      set { if (value == (_reslutValue == null)) _reslutValue = value ? this.reslutValue : (string)null; }
    }
    private bool ShouldSerializereslutValue() { return reslutValueSpecified; }
    private void ResetreslutValue() { reslutValueSpecified = false; }

    private Task.eTaskRequestType? _responseType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"responseType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Task.eTaskRequestType responseType
    {
      get { return _responseType ?? default(Task.eTaskRequestType); }
      set { _responseType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool responseTypeSpecified
    {
      get { return _responseType != null; }
      set { if (value == (_responseType == null)) _responseType = value ? this.responseType : (Task.eTaskRequestType?)null; }
    }
    private bool ShouldSerializeresponseType() { return responseTypeSpecified; }
    private void ResetresponseType() { responseTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
