/*
 * Defines protobuf-net contracts for pushing red point markers: RedPointPushMsg can carry a
 * DisplayRedPoint with a whole list of markers, a RedPointModification with lists of added and
 * deleted markers, or both, each left null when absent. Both containers carry a required version
 * number alongside their lists. A RedPoint pairs an integer type with a list of string function
 * ids. Every class keeps unrecognized fields in an extension object for re-serialization.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace RedPoint {

  [Serializable, ProtoContract(Name=@"RedPointPushMsg")]
  public class RedPointPushMsg : IExtensible
  {

    /// <summary>
    /// Null means not sent, and DefaultValue(null) lets the serializer omit the field, so a
    /// receiver must check each of the two members for null.
    /// </summary>
    private DisplayRedPoint _allRedPoints;
    private RedPointModification _modification;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name=@"allRedPoints", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public DisplayRedPoint allRedPoints
    {
      get { return _allRedPoints; }
      set { _allRedPoints = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"modification", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RedPointModification modification
    {
      get { return _modification; }
      set { _modification = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name=@"DisplayRedPoint")]
  public class DisplayRedPoint : IExtensible
  {

    /// <summary>
    /// Read-only list appended to while reading; an empty list writes no field 1, while the
    /// required version is still written.
    /// </summary>
    private readonly List<RedPoint> _redPoints = new List<RedPoint>();
    private int _version;
    private IExtension extensionObject;

    [ProtoMember(1, Name=@"redPoints", DataFormat = DataFormat.Default)]
    public List<RedPoint> redPoints
    {
      get { return _redPoints; }
    }

    [ProtoMember(2, IsRequired = true, Name=@"version", DataFormat = DataFormat.TwosComplement)]
    public int version
    {
      get { return _version; }
      set { _version = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name=@"RedPointModification")]
  public class RedPointModification : IExtensible
  {

    /// <summary>
    /// Added and deleted markers travel as two separate repeated fields in the same message,
    /// sharing its single version number.
    /// </summary>
    private readonly List<RedPoint> _newlyAddedRedPoints = new List<RedPoint>();

    private readonly List<RedPoint> _deletedRedPoints = new List<RedPoint>();
    private int _version;
    private IExtension extensionObject;

    [ProtoMember(1, Name=@"newlyAddedRedPoints", DataFormat = DataFormat.Default)]
    public List<RedPoint> newlyAddedRedPoints
    {
      get { return _newlyAddedRedPoints; }
    }

    [ProtoMember(2, Name=@"deletedRedPoints", DataFormat = DataFormat.Default)]
    public List<RedPoint> deletedRedPoints
    {
      get { return _deletedRedPoints; }
    }

    [ProtoMember(3, IsRequired = true, Name=@"version", DataFormat = DataFormat.TwosComplement)]
    public int version
    {
      get { return _version; }
      set { _version = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name=@"RedPoint")]
  public class RedPoint : IExtensible
  {

    /// <summary>
    /// Each string is written as one element of repeated field 2, in list order; an empty list
    /// writes nothing.
    /// </summary>
    private readonly List<string> _functionIdList = new List<string>();

    /// <summary>
    /// Required, so type is always written, as 0 if never assigned.
    /// </summary>
    private int _type;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    [ProtoMember(2, Name=@"functionIdList", DataFormat = DataFormat.Default)]
    public List<string> functionIdList
    {
      get { return _functionIdList; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
