/*
 * Describes one trial entry, as carried in a response's list: three required integers (infoId,
 * copyCount and resetCount) and an optional passStar. The required fields are plain ints that are
 * always written. Only passStar keeps a nullable backing field, so an unset star count is left off
 * the wire and reads as 0.
 */
using System;
using ProtoBuf;

namespace CopyTrialService
{
  [SerializableAttribute]
  [ProtoContract(Name="TrialData")]
  public class TrialData : ProtoBuf.IExtensible
  {
    private int _infoId;
    private int _copyCount;
    private int _resetCount;
    /// <summary>
    /// Null means no star value was received or set.
    /// </summary>
    private int? _passStar;

    [ProtoMember(1, IsRequired = true, Name="infoId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId; }
      set { _infoId = value; }
    }
    [ProtoMember(2, IsRequired = true, Name="copyCount", DataFormat = DataFormat.TwosComplement)]
    public int copyCount
    {
      get { return _copyCount; }
      set { _copyCount = value; }
    }
    [ProtoMember(3, IsRequired = true, Name="resetCount", DataFormat = DataFormat.TwosComplement)]
    public int resetCount
    {
      get { return _resetCount; }
      set { _resetCount = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="passStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int passStar
    {
      get { return _passStar ?? default(int); }
      set { _passStar = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool passStarSpecified
    {
      get { return _passStar != null; }
      set
      {
        // Setting the flag true on an unset value stores 0, and setting it false drops any stored
        // value. Setting it to its current state changes nothing.
        if (value == (_passStar == null)) _passStar = value ? this.passStar : (int?)null;
      }
    }
    private bool ShouldSerializepassStar() { return passStarSpecified; }
    private void ResetpassStar() { passStarSpecified = false; }

    /// <summary>
    /// Keeps unrecognized fields. It is allocated only when createIfMissing is true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
