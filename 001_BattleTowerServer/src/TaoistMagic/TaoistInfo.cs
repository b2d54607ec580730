/*
 * Holds a record keyed by taoistID with a level, serialized through protobuf-net as required
 * fields 1 and 2. Because the contract uses ImplicitFields.None, lastLevel is not part of the wire
 * data and exists only in memory.
 */
using System;
using ProtoBuf;

namespace TaoistMagic
{
  [Serializable, ProtoContract(Name=@"TaoistInfo", ImplicitFields=ProtoBuf.ImplicitFields.None)]
  public partial class TaoistInfo : IExtensible
  {
		public TaoistInfo() {}
    
    private int _taoistID;
    [ProtoMember(1, IsRequired = true, Name=@"taoistID", DataFormat = DataFormat.TwosComplement)]
    public int taoistID{
      get { return _taoistID; }
      set { _taoistID = value; } 
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level{
      get { return _level; }
      set { _level = value; } 
    }
    
    IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { 
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}

    private int _lastLevel;
    public int lastLevel
    {
        get { return _lastLevel; }
        set { _lastLevel = value; }
    }
    /// <summary>
    /// Only this method updates lastLevel; assigning level directly leaves it stale. For example,
    /// after Create(7), setlevel(3) gives lastLevel 1 and level 3.
    /// </summary>
    public void setlevel(int level)
    {
        _lastLevel = _level;
        _level = level;
    }

    public static TaoistInfo Create(int taoistID, int level = 1)
    {
        TaoistInfo taoistInfo = new TaoistInfo();
        taoistInfo._taoistID = taoistID;
        // Starting lastLevel equal to level means a new record shows no change until setlevel
        // runs.
        taoistInfo._lastLevel = level;
        taoistInfo._level = level;
        return taoistInfo;
    }
  }
}
