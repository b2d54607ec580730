/*
 * Defines protobuf-net contracts for a reconnect exchange: a ReConnectRequest names an account and
 * zone, with a list of SyncVersion type/version pairs and an optional user id, and a
 * ReConnectResponse returns only a result code. Each class keeps unrecognized fields in an
 * extension object, so they survive re-serialization.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ReConnection {

  [Serializable, ProtoContract(Name=@"ReConnectRequest")]
  public class ReConnectRequest : IExtensible
  {

    private string _accountId;
    /// <summary>
    /// Plain int with no unset state; being required, field 2 is always written, as 0 if never
    /// assigned.
    /// </summary>
    private int _zoneId;
    /// <summary>
    /// Read-only list filled in place while reading; an empty list puts no field 3 on the wire.
    /// </summary>
    private readonly List<SyncVersion> _versionList = new List<SyncVersion>();
    private string _userId;
    private IExtension extensionObject;
  
    [ProtoMember(1, IsRequired = true, Name=@"accountId", DataFormat = DataFormat.Default)]
    public string accountId
    {
      get { return _accountId; }
      set { _accountId = value; }
    }
  
    [ProtoMember(2, IsRequired = true, Name=@"zoneId", DataFormat = DataFormat.TwosComplement)]
    public int zoneId
    {
      get { return _zoneId; }
      set { _zoneId = value; }
    }
  
    [ProtoMember(3, Name=@"versionList", DataFormat = DataFormat.Default)]
    public List<SyncVersion> versionList
    {
      get { return _versionList; }
    }
  
    [ProtoMember(4, IsRequired = false, Name=@"userId", DataFormat = DataFormat.Default)]
    public string userId
    {
      // Optional, unlike accountId: unset reads as an empty string, and userIdSpecified tells
      // unset apart from a sent empty value.
      get { return _userId ?? string.Empty; }
      set { _userId = value; }
    }
    [XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return _userId != null; }
      // Switching on when unset stores string.Empty; switching off clears the field, so
      // ShouldSerializeuserId skips it.
      set { if (value == (_userId == null)) _userId = value ? userId : (string) null; }
    }
    private bool ShouldSerializeuserId() { return userIdSpecified; }
    private void ResetuserId() { userIdSpecified = false; }
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SyncVersion")]
  public class SyncVersion : IExtensible
  {

    /// <summary>
    /// Both members are required value types, so each SyncVersion on the wire always carries a type
    /// and a version number.
    /// </summary>
    private DataSyn.eSynType _type;
    private int _version;
    private IExtension extensionObject;
  
    [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public DataSyn.eSynType type
    {
      get { return _type; }
      set { _type = value; }
    }
  
    [ProtoMember(2, IsRequired = true, Name=@"version", DataFormat = DataFormat.TwosComplement)]
    public int version
    {
      get { return _version; }
      set { _version = value; }
    }
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"ReConnectResponse")]
  public class ReConnectResponse : IExtensible
  {
    /// <summary>
    /// Required, so the response always carries a result code, the enum's zero value if never
    /// assigned.
    /// </summary>
    private ReConnectResultType _resultType;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"resultType", DataFormat = DataFormat.TwosComplement)]
    public ReConnectResultType resultType
    {
      get { return _resultType; }
      set { _resultType = value; }
    }
  
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
