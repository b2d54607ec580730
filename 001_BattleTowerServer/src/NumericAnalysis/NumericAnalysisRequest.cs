/*
 * Wraps a list of NumericAnalysisData records as a single protobuf-net message, writing each
 * element under tag 1 in list order. The list is created once and exposed without a setter, so
 * deserialization fills the existing instance rather than replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace NumericAnalysis
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NumericAnalysisRequest")]
  public class NumericAnalysisRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Because the list is readonly and never null, callers append to it directly; an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<NumericAnalysisData> _dataList = new global::System.Collections.Generic.List<NumericAnalysisData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<NumericAnalysisData> dataList
    {
      get { return _dataList; }
    }
   
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
