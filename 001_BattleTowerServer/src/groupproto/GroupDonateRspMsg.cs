/*
 * Response payload reporting three optional integers: leftDonateTimes, privateContribution and
 * totalDonateTimes. Each one sits in its own nullable field with a Specified flag and a
 * ShouldSerialize hook. A response can therefore carry any subset of them, and a receiver can see
 * which ones were actually sent instead of reading them all as 0.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupDonateRspMsg")]
  public partial class GroupDonateRspMsg : global::ProtoBuf.IExtensible
  {
    public GroupDonateRspMsg() {}

    /// <summary>
    /// Fields 1 to 3 are tied to these members by number alone. Renaming a property keeps the wire
    /// format, but changing a number breaks agreement with every peer that reads or writes this
    /// message.
    /// </summary>
    private int? _leftDonateTimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leftDonateTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftDonateTimes
    {
      get { return _leftDonateTimes ?? default(int); }
      set { _leftDonateTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leftDonateTimesSpecified
    {
      get { return _leftDonateTimes != null; }
      // Example: a response built with only privateContribution = 10 writes just field 2. On the
      // receiving side leftDonateTimesSpecified is false and leftDonateTimes reads 0.
      set { if (value == (_leftDonateTimes == null)) _leftDonateTimes = value ? this.leftDonateTimes : (int?)null; }
    }
    private bool ShouldSerializeleftDonateTimes() { return leftDonateTimesSpecified; }
    private void ResetleftDonateTimes() { leftDonateTimesSpecified = false; }

    private int? _privateContribution;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"privateContribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int privateContribution
    {
      get { return _privateContribution ?? default(int); }
      set { _privateContribution = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool privateContributionSpecified
    {
      get { return _privateContribution != null; }
      set { if (value == (_privateContribution == null)) _privateContribution = value ? this.privateContribution : (int?)null; }
    }
    private bool ShouldSerializeprivateContribution() { return privateContributionSpecified; }
    private void ResetprivateContribution() { privateContributionSpecified = false; }

    private int? _totalDonateTimes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalDonateTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalDonateTimes
    {
      get { return _totalDonateTimes ?? default(int); }
      set { _totalDonateTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalDonateTimesSpecified
    {
      get { return _totalDonateTimes != null; }
      // As with the other flags, setting true when unset stores the current getter value 0, so
      // field 3 is then written as 0.
      set { if (value == (_totalDonateTimes == null)) _totalDonateTimes = value ? this.totalDonateTimes : (int?)null; }
    }
    private bool ShouldSerializetotalDonateTimes() { return totalDonateTimesSpecified; }
    private void ResettotalDonateTimes() { totalDonateTimesSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
