/*
 * Carries an optional GCResultType and an optional tip message as a protobuf message, each tracked
 * for presence by its nullable backing field.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RsqNewGuess")]
  public partial class RsqNewGuess : global::ProtoBuf.IExtensible
  {
    public RsqNewGuess() {}

    private groupCompetition.GCResultType? _rstType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rstType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCResultType rstType
    {
      // An absent rstType reads as the enum's zero value, so callers that must know whether a
      // result was sent check rstTypeSpecified.
      get { return _rstType ?? default(groupCompetition.GCResultType); }
      set { _rstType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rstTypeSpecified
    {
      get { return _rstType != null; }
      set { if (value == (_rstType == null)) _rstType = value ? this.rstType : (groupCompetition.GCResultType?)null; }
    }
    private bool ShouldSerializerstType() { return rstTypeSpecified; }
    private void ResetrstType() { rstTypeSpecified = false; }

    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      // An absent tipMsg reads as an empty string; assigning null through the setter makes it
      // absent again, so it is left out when written.
      get { return _tipMsg ?? ""; }
      set { _tipMsg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipMsgSpecified
    {
      get { return _tipMsg != null; }
      set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : (string)null; }
    }
    private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
    private void ResettipMsg() { tipMsgSpecified = false; }

    /// <summary>
    /// Stores unknown incoming fields so they are written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
