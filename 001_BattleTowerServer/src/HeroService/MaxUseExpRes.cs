/*
 * Holds a protobuf message of three required integers, level, incrExp and costNum, under tags 1 to
 * 3. Because each is required, protobuf-net writes all three as varints on every serialization,
 * even when zero.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace HeroService
{
  [Serializable, ProtoContract(Name="MaxUseExpRes")]
  public class MaxUseExpRes : IExtensible
  {
    public MaxUseExpRes() {}
    
    private int _level;
    [ProtoMember(1, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _incrExp;
    [ProtoMember(2, IsRequired = true, Name="incrExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int incrExp
    {
      get { return _incrExp; }
      set { _incrExp = value; }
    }

    private int _costNum;
    [ProtoMember(3, IsRequired = true, Name="costNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int costNum
    {
      get { return _costNum; }
      set { _costNum = value; }
    }

    /// <summary>
    /// Stays null until Extensible.GetExtensionObject is asked to create it, then keeps wire fields
    /// whose tags this contract lacks.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
