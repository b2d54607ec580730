/*
 * Carries a trial request through protobuf-net: a required trial kind plus optional copyType and
 * infoId integers. Each optional value sits in a nullable field so that an unset value differs
 * from zero. Its Specified property reports that state. The ShouldSerialize and Reset methods,
 * which protobuf-net finds by name, let the serializer leave unset fields off the wire and clear
 * them.
 */
using System;
using ProtoBuf;

namespace CopyTrialService
{
  [SerializableAttribute]
  [ProtoContract(Name="MsgTrialRequest")]
  public class MsgTrialRequest : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required field 1, written even when it holds the enum's default value.
    /// </summary>
    private eTrialType _trialType;
    private int? _copyType;
    private int? _infoId;

    [ProtoMember(1, IsRequired = true, Name="trialType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eTrialType trialType
    {
      get { return _trialType; }
      set { _trialType = value; }
    }
      
    [ProtoMember(2, IsRequired = false, Name="copyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int copyType
    {
      // Reads as 0 when unset, so callers must check copyTypeSpecified to tell a sent 0 from no
      // value.
      get { return _copyType ?? default(int); }
      set { _copyType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool copyTypeSpecified
    {
      get { return _copyType != null; }
      set
      {
        // Acts only when the flag changes state. Setting it true on an unset field stores the
        // getter's current value, 0, and setting it false clears the field to null. Repeating the
        // current state keeps any stored value.
        if (value == (_copyType == null))
          _copyType = value
            ? this.copyType
            : (int?)null;
      }
    }
    
    private bool ShouldSerializecopyType()
    {
      return copyTypeSpecified;
    }

    private void ResetcopyType()
    {
      copyTypeSpecified = false;
    }
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name="infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      set
      {
        if (value == (_infoId == null))
          _infoId = value
            ? this.infoId
            : (int?)null;
      }
    }

    private bool ShouldSerializeinfoId()
    {
      return infoIdSpecified;
    }

    private void ResetinfoId()
    {
      infoIdSpecified = false;
    }

    /// <summary>
    /// Holds fields outside this contract and is created on first request, so unknown data can
    /// survive a round trip.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
