/*
 * Carries the reply to a trial request through protobuf-net: a required trial kind, an optional
 * result code and a repeated list of TrialData entries. The optional result keeps a nullable
 * backing field with a Specified flag, as the request's optional fields do. When unset, it reads
 * as SUCCESS rather than zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CopyTrialService
{
  [SerializableAttribute]
  [ProtoContract(Name="MsgTrialResponse")]
  public class MsgTrialResponse : ProtoBuf.IExtensible
  {
    private eTrialType _trialType;
    private eTrialResultType? _trialResultType;

    [ProtoMember(1, IsRequired = true, Name="trialType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eTrialType trialType
    {
      get { return _trialType; }
      set { _trialType = value; }
    }
      
    [ProtoMember(2, IsRequired = false, Name="trialResultType", DataFormat = DataFormat.TwosComplement)]
    public eTrialResultType trialResultType
    {
      // An absent result reads as SUCCESS, so a reply that never sets it looks successful. Only
      // trialResultTypeSpecified tells the two apart.
      get { return _trialResultType ?? eTrialResultType.SUCCESS; }
      set { _trialResultType = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool trialResultTypeSpecified
    {
      get { return _trialResultType != null; }
      set
      {
        // Turning the flag on for an unset result stores SUCCESS, the getter's fallback. Turning
        // it off clears the field.
        if (value == (_trialResultType == null))
          _trialResultType = value
            ? this.trialResultType
            : (eTrialResultType?)null;
      }
    }

    private bool ShouldSerializetrialResultType()
    {
      return trialResultTypeSpecified;
    }

    private void ResettrialResultType()
    {
      trialResultTypeSpecified = false;
    }
    /// <summary>
    /// Readonly and created up front, so the list is never null. Deserialization appends the
    /// repeated field 3 entries to it instead of replacing it.
    /// </summary>
    private readonly List<CopyTrialService.TrialData> _trialData = new List<CopyTrialService.TrialData>();
    [ProtoBuf.ProtoMember(3, Name="trialData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CopyTrialService.TrialData> trialData
    {
      get { return _trialData; }
    }

    private ProtoBuf.IExtension extensionObject;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
