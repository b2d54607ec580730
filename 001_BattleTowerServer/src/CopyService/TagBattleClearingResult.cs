/*
 * Holds a repeated list of hero id strings and an optional record string as a protobuf-net
 * message. The string counts as present only while its backing field is non-null, and the
 * ShouldSerialize and Reset pair lets the serializer skip it when absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace CopyService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagBattleClearingResult")]
  public class TagBattleClearingResult : global::ProtoBuf.IExtensible
  {
    public TagBattleClearingResult() {}
    
    /// <summary>
    /// Readonly and getter-only, so callers fill it with Add; protobuf-net adds decoded entries to
    /// this same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _upHeroId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"upHeroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> upHeroId
    {
      get { return _upHeroId; }
    }
  
    private string _tagCopyRecord;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tagCopyRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tagCopyRecord
    {
      // An unset record reads as empty, so null and "" differ only through tagCopyRecordSpecified.
      get { return _tagCopyRecord ?? string.Empty; }
      set { _tagCopyRecord = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tagCopyRecordSpecified
    {
      get { return _tagCopyRecord != null; }
      // Acts only when the flag changes: true on a null field stores "", and false clears it to
      // null.
      set { if (value == (_tagCopyRecord == null)) _tagCopyRecord = value ? this.tagCopyRecord : (string)null; }
    }
    private bool ShouldSerializetagCopyRecord() { return tagCopyRecordSpecified; }
    private void ResettagCopyRecord() { tagCopyRecordSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
