/*
 * Packages one OtherRoleAttr value and an EMsgType in a protobuf-net message. info is a nested
 * message held by reference and omitted when null. type uses the nullable-backing pattern, so an
 * absent type reads as EMsgType.BaseMsg yet stays unwritten until assigned. Tags the class does
 * not declare are kept in the extension object for round trips.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace OtherRoleAttr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherRoleAttrResponse")]
  public class OtherRoleAttrResponse : global::ProtoBuf.IExtensible
  {
    private OtherRoleAttr _info = null;
    /// <summary>
    /// DefaultValue(null) declares null as the default, so a null info is skipped on write, and
    /// reading a message without tag 1 leaves it null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public OtherRoleAttr info
    {
      get { return _info; }
      set { _info = value; }
    }
    /// <summary>
    /// Null tells an absent type apart from one explicitly set to BaseMsg.
    /// </summary>
    private EMsgType? _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EMsgType type
    {
      // An absent type reads as BaseMsg, so callers needing to know whether it was sent must check
      // typeSpecified.
      get { return _type ?? EMsgType.BaseMsg; }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      // Turning the flag on for an absent type stores BaseMsg, the getter's fallback. Turning it
      // off for a present type stores null. A call that would not change presence does nothing.
      set { if (value == (_type == null)) _type = value ? type : (EMsgType?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }
    

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Called by protobuf-net when it meets an undeclared tag. The ref parameter lets Extensible
    /// create and store the extension object on first need.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
