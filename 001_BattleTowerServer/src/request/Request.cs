/*
 * Wraps a message in a body, a header and an integer, under tags 1 to 3. Body and header are
 * nested messages held as plain references: null means absent and nothing is written for them, so
 * they need no Specified properties. Only num uses the nullable pattern, which lets an explicit 0
 * be sent.
 */
namespace request
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request")]
  public partial class Request : global::ProtoBuf.IExtensible
  {
    public Request() {}

    private request.RequestBody _body = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public request.RequestBody body
    {
      // Returns null when no body was set or decoded, so callers must check it before reading its
      // members.
      get { return _body; }
      set { _body = value; }
    }

    private request.RequestHeader _header = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public request.RequestHeader header
    {
      get { return _header; }
      set { _header = value; }
    }

    private int? _num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num ?? default(int); }
      set { _num = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool numSpecified
    {
      get { return _num != null; }
      set { if (value == (_num == null)) _num = value ? this.num : (int?)null; }
    }
    private bool ShouldSerializenum() { return numSpecified; }
    private void Resetnum() { numSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
