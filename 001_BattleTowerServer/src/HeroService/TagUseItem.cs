/*
 * Carries a protobuf message of two optional integers, soltId and number, under tags 1 and 2. Each
 * is kept in a nullable field, and protobuf-net writes it only when set, as decided by the
 * ShouldSerialize methods.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace HeroService
{
  [Serializable, ProtoContract(Name="TagUseItem")]
  public class TagUseItem : IExtensible
  {
    public TagUseItem() {}
    
    private int? _soltId;
    [ProtoMember(1, IsRequired = false, Name="soltId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soltId
    {
      // Yields 0 when unset, so a 0 read here is ambiguous until soltIdSpecified is checked.
      get { return _soltId ?? default(int); }
      set { _soltId = value; }
    }
    [XmlIgnoreAttribute]
    [Browsable(false)]
    public bool soltIdSpecified
    {
      get { return _soltId != null; }
      set 
      {
        // True on an unset field stores 0; false on a set field clears it; any other call leaves
        // the value alone.
        if (value == (_soltId == null))
          _soltId = value ? this.soltId : (int?)null;
      }
    }
    private bool ShouldSerializesoltId() { return soltIdSpecified; }
    private void ResetsoltId() { soltIdSpecified = false; }

    private int? _number;
    [ProtoMember(2, IsRequired = false, Name="number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number ?? default(int); }
      set { _number = value; }
    }
    [XmlIgnoreAttribute]
    [Browsable(false)]
    public bool numberSpecified
    {
      get { return _number != null; }
      set 
      {
        if (value == (_number == null))
          _number = value ? this.number : (int?)null;
      }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention before writing tag 2; false leaves number out
    /// of the output entirely.
    /// </summary>
    private bool ShouldSerializenumber() { return numberSpecified; }
    private void Resetnumber() { numberSpecified = false; }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
