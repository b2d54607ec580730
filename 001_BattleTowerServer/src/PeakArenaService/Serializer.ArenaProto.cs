/*
 * Defines the protobuf-net contract for an arena request: the arena, the user, their teams, the
 * opponent, the outcome, an ordering list, hurt records and three numeric ids. Each optional
 * scalar sits in a nullable backing field. Its getter returns a default when the field is unset,
 * while a paired Specified property, ShouldSerialize method and Reset method let the serializer
 * tell "unset" from "set to the default" and skip unset fields. Repeated fields are lists created
 * with the object and exposed without setters, so they are never null and are filled in place.
 */
namespace PeakArenaService
{
  /// <summary>
  /// Unknown tags read from the wire are held in extensionObject through IExtensible, so
  /// re-encoding a decoded message keeps fields this class has no property for.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgArenaRequest")]
  public class MsgArenaRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Non-nullable and required, so the enum is written every time, its zero member included, as a
    /// varint.
    /// </summary>
    private eArenaType _arenaType;
    private string _userId;
    private readonly global::System.Collections.Generic.List<TeamInfo> _teams = new global::System.Collections.Generic.List<TeamInfo>();
    private ArenaInfo _enemy;
    /// <summary>
    /// Nullable so that "not sent" and "sent as false" stay distinct; the win getter returns false
    /// in both cases, so winSpecified is what tells them apart.
    /// </summary>
    private bool? _win;
    private readonly global::System.Collections.Generic.List<int> _reorder = new global::System.Collections.Generic.List<int>();
    private readonly global::System.Collections.Generic.List<HurtRecord> _hurtRecord = new global::System.Collections.Generic.List<HurtRecord>();
    private uint? _recordId;
    private uint? _hurtIndex;
    private uint? _scoreRewardId;
    private global::ProtoBuf.IExtension extensionObject;

    public MsgArenaRequest() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"arenaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eArenaType arenaType
    {
      get { return this._arenaType; }
      set { this._arenaType = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      // Returns "" rather than null when unset, but userIdSpecified still reports false, so an
      // unset id is not written.
      get { return this._userId ?? ""; }
      set { this._userId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return this._userId != null;}
      set
      {
        // Acts only when the flag would change. Setting true on a null field stores the getter's
        // "", so an empty string is then sent. Setting false on a set field clears it to null, and
        // any other call leaves the value alone.
        if (value == (this._userId == null))
          this._userId = value ? this.userId : (string) null;
      }
    }

    private bool ShouldSerializeuserId() { return userIdSpecified; }

    private void ResetuserId() { userIdSpecified = false; }

    /// <summary>
    /// Get-only, so the deserializer appends decoded TeamInfo items to this existing list and
    /// callers add or clear items rather than replacing it; an empty list writes nothing for tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamInfo> teams
    {
      get { return this._teams; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"enemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaInfo enemy
    {
      get { return this._enemy; }
      set { this._enemy = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool win
    {
      get { return this._win ?? default(bool); }
      set { this._win = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool winSpecified
    {
      get { return this._win != null;  }
      set
      {
        if (value == (this._win == null))
          this._win = value ? this.win : (bool?) null;
      }
    }

    private bool ShouldSerializewin() { return winSpecified; }

    private void Resetwin() { winSpecified = false; }

    /// <summary>
    /// Not marked IsPacked, so each integer is sent with its own tag 6 as a varint, and a negative
    /// one takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"reorder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> reorder
    {
      get { return this._reorder; }
    }

    [global::ProtoBuf.ProtoMember(7, Name=@"hurtRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HurtRecord> hurtRecord
    {
      get { return this._hurtRecord; }
    }

    /// <summary>
    /// FixedSize makes this a 4-byte fixed32 whatever its size: recordId 5 takes 4 bytes where a
    /// varint would take 1. The same holds for hurtIndex and scoreRewardId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"recordId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint recordId
    {
      get { return this._recordId ?? default(uint); }
      set { this._recordId = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool recordIdSpecified
    {
      get { return this._recordId != null;  }
      set
      {
        if (value == (this._recordId == null))
          this._recordId = value ? this.recordId : (uint?) null;
      }
    }

    private bool ShouldSerializerecordId() { return recordIdSpecified; }

    private void ResetrecordId() { recordIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hurtIndex", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint hurtIndex
    {
      get { return this._hurtIndex ?? default(uint); }
      set { this._hurtIndex = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool hurtIndexSpecified
    {
      get { return this._hurtIndex != null;  }
      set
      {
        if (value == (this._hurtIndex == null))
          this._hurtIndex = value ? this.hurtIndex : (uint?) null;
      }
    }

    private bool ShouldSerializehurtIndex() { return hurtIndexSpecified; }

    private void ResethurtIndex() { hurtIndexSpecified = false; }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"scoreRewardId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint scoreRewardId
    {
      get { return this._scoreRewardId ?? default(uint); }
      set { this._scoreRewardId = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool scoreRewardIdSpecified
    {
      get { return this._scoreRewardId != null;  }
      set
      {
        if (value == (this._scoreRewardId == null))
          this._scoreRewardId = value ? this.scoreRewardId : (uint?) null;
      }
    }

    private bool ShouldSerializescoreRewardId() { return scoreRewardIdSpecified; }

    private void ResetscoreRewardId() { scoreRewardIdSpecified = false; }
  }
}
