/*
 * Describes the protobuf reply to a sign request: a required result code, optional fields for the
 * request type, re-sign count, year, month, result text, reward id and sign counts, and a repeated
 * list of sign data strings. Each optional scalar sits in a nullable field so that "never set"
 * differs from a zero or empty value. Its getter falls back to a default, and its Specified
 * property reports and toggles presence. protobuf-net calls the ShouldSerialize methods by name,
 * so only present fields are written. Unknown fields are kept in an extension object for
 * round-tripping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace SignService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSignResponse")]
  public class MsgSignResponse : global::ProtoBuf.IExtensible
  {
    public MsgSignResponse() {}
    
    private SignService.EResultType _resultype;
    /// <summary>
    /// Required: a fresh response holds the enum's zero value, and it is always written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"resultype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SignService.EResultType resultype
    {
      get { return _resultype; }
      set { _resultype = value; }
    }
    private SignService.ERequestType? _requestType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SignService.ERequestType requestType
    {
      // When absent the getter reports ERequestType.SIGN, so check requestTypeSpecified to tell an
      // explicit SIGN from a missing field.
      get { return _requestType ?? SignService.ERequestType.SIGN; }
      set { _requestType = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestTypeSpecified
    {
      get { return _requestType != null; }
      // Setting true on an absent value stores the current getter result, SIGN, and makes it
      // present; setting false drops it to null.
      set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (SignService.ERequestType?)null; }
    }
    private bool ShouldSerializerequestType() { return requestTypeSpecified; }
    private void ResetrequestType() { requestTypeSpecified = false; }

    private int? _reSignCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reSignCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reSignCount
    {
      // Reads 0 when absent; assigning 0 explicitly still marks the field present, so 0 is then
      // sent.
      get { return _reSignCount ?? default(int); }
      set { _reSignCount = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reSignCountSpecified
    {
      get { return _reSignCount != null; }
      // Example: on a fresh response, reSignCountSpecified = true stores 0 and makes the count
      // present. A second true does nothing because the state already matches.
      set { if (value == (_reSignCount == null)) _reSignCount = value ? this.reSignCount : (int?)null; }
    }
    private bool ShouldSerializereSignCount() { return reSignCountSpecified; }
    private void ResetreSignCount() { reSignCountSpecified = false; }

    private int? _year;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int year
    {
      // year and month follow the same pattern and each returns 0 until set, so without the
      // Specified check 0 and "missing" look alike.
      get { return _year ?? default(int); }
      set { _year = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool yearSpecified
    {
      get { return _year != null; }
      set { if (value == (_year == null)) _year = value ? this.year : (int?)null; }
    }
    private bool ShouldSerializeyear() { return yearSpecified; }
    private void Resetyear() { yearSpecified = false; }

    private int? _month;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int month
    {
      get { return _month ?? default(int); }
      set { _month = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monthSpecified
    {
      get { return _month != null; }
      set { if (value == (_month == null)) _month = value ? this.month : (int?)null; }
    }
    private bool ShouldSerializemonth() { return monthSpecified; }
    private void Resetmonth() { monthSpecified = false; }

    private string _resultMsg;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"resultMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resultMsg
    {
      // Reads "" when absent; assigning null makes it absent again.
      get { return _resultMsg ?? string.Empty; }
      set { _resultMsg = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultMsgSpecified
    {
      get { return _resultMsg != null; }
      set { if (value == (_resultMsg == null)) _resultMsg = value ? this.resultMsg : null; }
    }
    private bool ShouldSerializeresultMsg() { return resultMsgSpecified; }
    private void ResetresultMsg() { resultMsgSpecified = false; }

    /// <summary>
    /// Readonly with no setter: deserialization adds decoded strings to this same list, so callers
    /// fill it with Add. An empty list writes nothing for tag 7.
    /// </summary>
    private readonly List<string> _tagSignData = new List<string>();
    [global::ProtoBuf.ProtoMember(7, Name=@"tagSignData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> tagSignData
    {
      get { return _tagSignData; }
    }
  
    private int? _signNum;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"signNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int signNum
    {
      get { return _signNum ?? default(int); }
      set { _signNum = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool signNumSpecified
    {
      get { return _signNum != null; }
      set { if (value == (_signNum == null)) _signNum = value ? this.signNum : (int?)null; }
    }
    private bool ShouldSerializesignNum() { return signNumSpecified; }
    private void ResetsignNum() { signNumSpecified = false; }

    private string _currentSignRewardId;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"currentSignRewardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string currentSignRewardId
    {
      // Reads "" when absent; currentSignRewardIdSpecified separates an empty id that was sent
      // from one that was not.
      get { return _currentSignRewardId ?? string.Empty; }
      set { _currentSignRewardId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currentSignRewardIdSpecified
    {
      get { return _currentSignRewardId != null; }
      set { if (value == (_currentSignRewardId == null)) _currentSignRewardId = value ? this.currentSignRewardId : null; }
    }
    private bool ShouldSerializecurrentSignRewardId() { return currentSignRewardIdSpecified; }
    private void ResetcurrentSignRewardId() { currentSignRewardIdSpecified = false; }

    private int? _requireSignNum;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"requireSignNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int requireSignNum
    {
      // Like signNum, this reads 0 when absent, so both counts can only be told from missing
      // values through their Specified flags.
      get { return _requireSignNum ?? default(int); }
      set { _requireSignNum = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requireSignNumSpecified
    {
      get { return _requireSignNum != null; }
      set { if (value == (_requireSignNum == null)) _requireSignNum = value ? this.requireSignNum : (int?)null; }
    }
    private bool ShouldSerializerequireSignNum() { return requireSignNumSpecified; }
    private void ResetrequireSignNum() { requireSignNumSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns the stored unknown-field holder, creating it first only if createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
