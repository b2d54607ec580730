/*
 * Protocol-buffer message contracts, serialised by protobuf-net, for a record of integer and
 * boolean fields with two repeated lists of key/value pairs, plus a message with no fields. Each
 * property maps to a fixed field number, and only those numbers travel on the wire. Every class
 * keeps an extension object so that fields unknown to this contract survive a decode and
 * re-encode.
 */
namespace CommMsg {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemInfo")]
  public class ItemInfo : global::ProtoBuf.IExtensible
  {
    private int _templateId;
    private int _cellId;
    private int _itemCount;
    private bool _bind;
    /// <summary>
    /// Read-only and created up front, so the list is never null; decoding into an existing
    /// instance appends to entries already present instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemInfo.Attr> _attrList = new global::System.Collections.Generic.List<ItemInfo.Attr>();
    private readonly global::System.Collections.Generic.List<ItemInfo.Attr> _extraAttrList = new global::System.Collections.Generic.List<ItemInfo.Attr>();
    private int _nLaveTime;
    private int _nSmelt;

    /// <summary>
    /// Required, so it is always written, even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"templateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int templateId
    {
      get { return _templateId; }
      set { _templateId = value; }
    }
    /// <summary>
    /// With DefaultValue 0, protobuf-net omits the field when it is 0, and a reader that gets
    /// nothing also sees 0, so a sent 0 and an absent field look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cellId
    {
      get { return _cellId; }
      set { _cellId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemCount
    {
      get { return _itemCount; }
      set { _itemCount = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool bind
    {
      get { return _bind; }
      set { _bind = value; }
    }

    /// <summary>
    /// Each entry is written as its own field-5 sub-message; an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"attrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemInfo.Attr> attrList
    {
      get { return _attrList; }
    }

    [global::ProtoBuf.ProtoMember(6, Name=@"extraAttrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemInfo.Attr> extraAttrList
    {
      get { return _extraAttrList; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nLaveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLaveTime
    {
      get { return _nLaveTime; }
      set { _nLaveTime = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nSmelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSmelt
    {
      get { return _nSmelt; }
      set { _nSmelt = value; }
    }
    /// <summary>
    /// Holds wire fields that match no member here; GetExtensionObject creates it only when
    /// createIfMissing is true, so unknown data can be kept and written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Attr")]
    public class Attr : global::ProtoBuf.IExtensible
    {
      private int _key;
      private int _value;

      /// <summary>
      /// Key and value are both required, so a pair of zeros is still written in full.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int key
      {
        get { return _key; }
        set { _key = value; }
      }
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int value
      {
        get { return _value; }
        set { _value = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
  }
  
  /// <summary>
  /// With no fields, an instance encodes to an empty payload apart from any kept unknown fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Msg_S2C_Empty")]
  public class Msg_S2C_Empty : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
