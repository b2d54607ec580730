/*
 * Response with an optional Task.OneKeyResultType result (tag 1) and a repeated list of strings,
 * rewardItems (tag 2).
 */
namespace Task
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneKeyGetRewardResponse")]
  public partial class OneKeyGetRewardResponse : global::ProtoBuf.IExtensible
  {
    public OneKeyGetRewardResponse() {}

    private Task.OneKeyResultType? _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Task.OneKeyResultType result
    {
      // An unset result reads as the enum's zero member; resultSpecified shows whether a result
      // was sent.
      get { return _result ?? default(Task.OneKeyResultType); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      set { if (value == (_result == null)) _result = value ? this.result : (Task.OneKeyResultType?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }

    /// <summary>
    /// Each string becomes its own tag-2 entry, in list order, and an empty list writes nothing.
    /// The list has no setter, so decoding appends to any entries already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _rewardItems = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> rewardItems
    {
      get { return _rewardItems; }
    }

    /// <summary>
    /// Unrecognized fields are held here across a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
