/*
 * Response message with two optional integers, praiseNum and rank, as protobuf-net fields 1 and 2;
 * PraiseCommonRspMsg embeds it. Each lives in a nullable backing field. A null value means absent,
 * sets the Specified flag to false and makes ShouldSerialize skip the field.
 */
namespace PraiseService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPraiseRspMsg")]
  public partial class GetPraiseRspMsg : global::ProtoBuf.IExtensible
  {
    public GetPraiseRspMsg() {}

    private int? _praiseNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"praiseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int praiseNum
    {
      // Both counters read as 0 when absent, so an explicit 0 and a missing value differ only in
      // praiseNumSpecified or rankSpecified.
      get { return _praiseNum ?? default(int); }
      set { _praiseNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool praiseNumSpecified
    {
      get { return _praiseNum != null; }
      set { if (value == (_praiseNum == null)) _praiseNum = value ? this.praiseNum : (int?)null; }
    }
    private bool ShouldSerializepraiseNum() { return praiseNumSpecified; }
    private void ResetpraiseNum() { praiseNumSpecified = false; }

    /// <summary>
    /// Like praiseNum, rank uses TwosComplement varint encoding, so negative values take ten bytes.
    /// </summary>
    private int? _rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank ?? default(int); }
      set { _rank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankSpecified
    {
      get { return _rank != null; }
      set { if (value == (_rank == null)) _rank = value ? this.rank : (int?)null; }
    }
    private bool ShouldSerializerank() { return rankSpecified; }
    private void Resetrank() { rankSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
