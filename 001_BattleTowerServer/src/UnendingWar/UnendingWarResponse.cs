/*
 * Declares one protobuf-net message, UnendingWarResponse, whose six members are all optional: an
 * EUnendingWarType, four ints and the string cj. Each value lives in a nullable field, and its
 * getter substitutes a default when the value is absent. Its Specified flag, together with
 * ShouldSerialize and Reset, decides whether it is written, so a message can carry any subset of
 * the six fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace UnendingWar {
  #region Messages

  /// <summary>
  /// Field numbers 1 to 6 define the wire layout; unknown fields from a peer are kept in
  /// extensionObject and written back.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnendingWarResponse")]
  public class UnendingWarResponse : pb::IExtensible {
    private EUnendingWarType? _type;
    private int? _num;
    private int? _zhCj;
    private int? _dqCj;
    private int? _resetNum;
    private string _cj;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EUnendingWarType type
    {
      // An absent type reads as EUnendingWarType.BaseMsg, so typeSpecified is the only way to tell
      // whether a type was actually sent.
      get { return _type ?? EUnendingWarType.BaseMsg; }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      // On a fresh response, typeSpecified = true stores BaseMsg and causes it to be serialized;
      // typeSpecified = false on a set value drops it, and repeating either assignment changes
      // nothing.
      set { if (value == (_type == null)) _type = value ? this.type : (EUnendingWarType?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      // num, zhCj, dqCj and resetNum all read as 0 when absent and are written as int32 varints,
      // where a negative value takes ten bytes.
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

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zhCj", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zhCj
    {
      get { return _zhCj ?? default(int); }
      set { _zhCj = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool zhCjSpecified
    {
      get { return _zhCj != null; }
      set { if (value == (_zhCj == null)) _zhCj = value ? this.zhCj : (int?)null; }
    }
    private bool ShouldSerializezhCj() { return zhCjSpecified; }
    private void ResetzhCj() { zhCjSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dqCj", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dqCj
    {
      get { return _dqCj ?? default(int); }
      set { _dqCj = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dqCjSpecified
    {
      get { return _dqCj != null; }
      set { if (value == (_dqCj == null)) _dqCj = value ? this.dqCj : (int?)null; }
    }
    private bool ShouldSerializedqCj() { return dqCjSpecified; }
    private void ResetdqCj() { dqCjSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resetNum
    {
      get { return _resetNum ?? default(int); }
      set { _resetNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resetNumSpecified
    {
      get { return _resetNum != null; }
      set { if (value == (_resetNum == null)) _resetNum = value ? this.resetNum : (int?)null; }
    }
    private bool ShouldSerializeresetNum() { return resetNumSpecified; }
    private void ResetresetNum() { resetNumSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cj", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cj
    {
      // cj reads as the empty string when absent; assigning null through the setter clears it and
      // cjSpecified turns false.
      get { return _cj ?? ""; }
      set { _cj = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cjSpecified
    {
      get { return _cj != null; }
      set { if (value == (_cj == null)) _cj = value ? this.cj : (string)null; }
    }
    private bool ShouldSerializecj() { return cjSpecified; }
    private void Resetcj() { cjSpecified = false; }
    /// <summary>
    /// Returns the extension holder, creating it on first use only when createIfMissing is true.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
