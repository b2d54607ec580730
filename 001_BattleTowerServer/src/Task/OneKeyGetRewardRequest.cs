/*
 * Request carrying a single optional Task.OneKeyRewardType, oneKeyType, as varint tag 1. When it
 * is unset, nothing is written and the getter returns the enum's zero member.
 */
namespace Task
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneKeyGetRewardRequest")]
  public partial class OneKeyGetRewardRequest : global::ProtoBuf.IExtensible
  {
    public OneKeyGetRewardRequest() {}

    private Task.OneKeyRewardType? _oneKeyType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oneKeyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Task.OneKeyRewardType oneKeyType
    {
      get { return _oneKeyType ?? default(Task.OneKeyRewardType); }
      set { _oneKeyType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool oneKeyTypeSpecified
    {
      get { return _oneKeyType != null; }
      // Example: on a fresh instance, assigning true stores default(OneKeyRewardType), and the
      // serializer then emits tag 1 with that value. Assigning false clears it again.
      set { if (value == (_oneKeyType == null)) _oneKeyType = value ? this.oneKeyType : (Task.OneKeyRewardType?)null; }
    }
    private bool ShouldSerializeoneKeyType() { return oneKeyTypeSpecified; }
    private void ResetoneKeyType() { oneKeyTypeSpecified = false; }

    /// <summary>
    /// Retains unrecognized wire fields so they are written back on the next serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
