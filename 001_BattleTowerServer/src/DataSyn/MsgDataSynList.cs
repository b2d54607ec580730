/*
 * Wraps a repeated list of MsgDataSyn entries as a protobuf-net message at tag 3. The list is
 * created once and exposed only through a getter, so callers and the deserializer add items to
 * that same instance.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataSyn
{
  [Serializable, ProtoContract(Name=@"MsgDataSynList")]
  public class MsgDataSynList : IExtensible
  {

    private readonly List<MsgDataSyn> _msgDataSyn = new List<MsgDataSyn>();
    private IExtension extensionObject;

      public MsgDataSynList()
      {
      }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(3, Name=@"msgDataSyn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MsgDataSyn> msgDataSyn
    {
      get { return this._msgDataSyn; }
    }
  }
}
