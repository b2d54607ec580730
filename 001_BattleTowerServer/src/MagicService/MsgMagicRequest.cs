/*
 * Defines a protobuf-net request with three optional fields: an eMagicType at tag 1, a string id
 * at tag 2 and a nested MagicInheritReqMsg at tag 3. The scalars use nullable storage with
 * Specified properties, so absent values are not written. The nested message is left null when
 * unused.
 */
namespace MagicService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgMagicRequest")]
  public partial class MsgMagicRequest : global::ProtoBuf.IExtensible
  {
    public MsgMagicRequest() {}

    /// <summary>
    /// When unset, MagicType reads as default(eMagicType), the value 0, and is not sent; only
    /// MagicTypeSpecified tells that apart from an explicit 0.
    /// </summary>
    private MagicService.eMagicType? _MagicType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"MagicType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MagicService.eMagicType MagicType
    {
      get { return _MagicType ?? default(MagicService.eMagicType); }
      set { _MagicType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool MagicTypeSpecified
    {
      get { return _MagicType != null; }
      set { if (value == (_MagicType == null)) _MagicType = value ? this.MagicType : (MagicService.eMagicType?)null; }
    }
    private bool ShouldSerializeMagicType() { return MagicTypeSpecified; }
    private void ResetMagicType() { MagicTypeSpecified = false; }

    private string _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      // A null id reads as ""; assigning "" still marks it present and sends an empty string.
      get { return _id ?? ""; }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (string)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// Null means tag 3 is omitted, and a reader that receives no tag 3 sees null.
    /// </summary>
    private MagicService.MagicInheritReqMsg _inheritReqMsg = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inheritReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MagicService.MagicInheritReqMsg inheritReqMsg
    {
      get { return _inheritReqMsg; }
      set { _inheritReqMsg = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
