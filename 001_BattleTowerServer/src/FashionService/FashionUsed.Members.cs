namespace FashionService
{
  /// <summary>
  /// Fields the game reads and sets beyond the ones declared with the rest of this contract.
  /// </summary>
  public partial class FashionUsed
  {
    private int? _attachPoint;
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"attachPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attachPoint
    {
      get { return _attachPoint ?? default(int); }
      set { _attachPoint = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attachPointSpecified
    {
      get { return _attachPoint != null; }
      set { if (value == (_attachPoint == null)) _attachPoint = value ? this.attachPoint : (int?)null; }
    }
    private bool ShouldSerializeattachPoint() { return attachPointSpecified; }
    private void ResetattachPoint() { attachPointSpecified = false; }
  }
}
