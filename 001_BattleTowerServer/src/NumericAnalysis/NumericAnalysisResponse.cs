/*
 * Carries results as a protobuf-net message holding a list of strings under tag 1, one element per
 * entry, in order. The list is allocated with the object and has only a getter, so callers add to
 * it rather than assign it, and an empty list encodes as no bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace NumericAnalysis
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NumericAnalysisResponse")]
  public class NumericAnalysisResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<string> _armyInfos = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"armyInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> armyInfos
    {
      get { return _armyInfos; }
    }
   
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
