/*
 * Defines two protobuf-net messages. DataSynVersion pairs a sync type with a version number, both
 * required, and MsgDataSynVersion carries a repeated list of those pairs at tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataSyn
{
  [Serializable, ProtoContract(Name=@"DataSynVersion")]
  public class DataSynVersion : IExtensible
  {

    /// <summary>
    /// These are plain fields rather than nullables, so there is no Specified flag, and a value
    /// never set stays at its zero default.
    /// </summary>
    private eSynType _synType;
    private int _version;
    private IExtension extensionObject;

      public DataSynVersion()
      {
      }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }

    /// <summary>
    /// IsRequired makes protobuf-net write this field every time, even when it holds its zero
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"synType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eSynType synType
    {
      get { return this._synType; }
      set { this._synType = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int version
    {
      get { return this._version; }
      set { this._version = value; }
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgDataSynVersion")]
  public class MsgDataSynVersion : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The list is readonly and created with the object, so the version getter never returns null
    /// and deserialization appends into this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DataSynVersion> _version = new global::System.Collections.Generic.List<DataSynVersion>();
    private global::ProtoBuf.IExtension extensionObject;

      public MsgDataSynVersion()
      {
      }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<DataSynVersion> version
    {
      get { return this._version; }
    }
  }
}
