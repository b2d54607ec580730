namespace CopyService {
  // ERequestType and EResultType are declared once, in Copy.pb.cs; this repeat stays out of the build.
#if COPY_MODULE_OWN_ENUMS
  /// <summary>
  /// No member has value 0, so a default ERequestType is outside the enum.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ERequestType")]
  public enum ERequestType {
    [global::ProtoBuf.ProtoEnum(Name=@"SWEEP_LEVEL_TICKET")]
    SWEEP_LEVEL_TICKET = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"GET_GOD_GIFT_INFO")]
    GET_GOD_GIFT_INFO = 2
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EResultType")]
  public enum EResultType {
    /// <summary>
    /// The C# name differs from the schema name F_NONE. Only the number -1 travels, so renaming
    /// stays local, but changing the number does not.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"F_NONE")]
    NONE = -1,
    /// <summary>
    /// Success is 0, so a result of 0 means OK, not unset. An unset result reads as NONE.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"F_SWEEP_OK")]
    F_SWEEP_OK = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"F_SWEEP_TICKET_NOT_ENOUGH")]
    F_SWEEP_TICKET_NOT_ENOUGH = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"F_SWEEP_RAND_CUESTOR_NOT_ENOUGH")]
    F_SWEEP_RAND_CUESTOR_NOT_ENOUGH = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"F_SWEEP_TICKET_NOT_HAVE")]
    F_SWEEP_TICKET_NOT_HAVE = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"F_SWEEP_LEVEL_TYPENOT_MATCH")]
    F_SWEEP_LEVEL_TYPENOT_MATCH = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"F_SWEEP_ALREADY_PASS_NOT_ENOUGH")]
    F_SWEEP_ALREADY_PASS_NOT_ENOUGH = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"F_SWEEP_COPYCOUNT_NOT_ENOUGH")]
    F_SWEEP_COPYCOUNT_NOT_ENOUGH = 6,
    /// <summary>
    /// 7 and 8 report refresh outcomes, kept in the same enum as the sweep results.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"F_RESULTBACK_REFRESH_OK")]
    F_RESULTBACK_REFRESH_OK = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"F_RESULTBACK_REFRESH_FAIL")]
    F_RESULTBACK_REFRESH_FAIL = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"F_SWEEP_BAG_NOT_ENOUGH")]
    F_SWEEP_BAG_NOT_ENOUGH = 9
  }
#endif

    // Client to Server
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgCopyRequest")]
    public class MsgCopyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required and never initialised. It must be set before sending, because its default 0 is not
    /// an ERequestType member.
    /// </summary>
    private ERequestType _requestType;
    private int? _levelId;
    /// <summary>
    /// Nested messages start null and are written only once assigned. An assigned but empty object
    /// is still written, as an empty sub-message.
    /// </summary>
    private TagBattleData _tagBattleData = null;
    private MapGiftRequest _mapGiftRequest = null;
    private MapAnimationState _mapAnima = null;
    private GodGiftRequest _godGift = null;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ERequestType requestType
    {
      get { return _requestType; }
      set { _requestType = value; }
    }
    /// <summary>
    /// Nullable, so a level id of 0 is still written once assigned, unlike a field with a
    /// DefaultValue of 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelId
    {
      get { return _levelId ?? default(int); }
      set { _levelId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelIdSpecified
    {
      get { return _levelId != null; }
      set { if (value == (_levelId == null)) _levelId = value ? this.levelId : (int?)null; }
    }
    private bool ShouldSerializelevelId() { return levelIdSpecified; }
    private void ResetlevelId() { levelIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tagBattleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TagBattleData tagBattleData
    {
      get { return _tagBattleData; }
      set { _tagBattleData = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mapGiftRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapGiftRequest mapGiftRequest
    {
      get { return _mapGiftRequest; }
      set { _mapGiftRequest = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mapAnima", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapAnimationState mapAnima
    {
      get { return _mapAnima; }
      set { _mapAnima = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"godGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GodGiftRequest godGift
    {
      get { return _godGift; }
      set { _godGift = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    // end Client to Server

    // Server to Client
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgCopyResponse")]
    public class MsgCopyResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every scalar here is nullable, so the reply carries only what the sender filled in. Check
    /// the Specified flags before trusting a 0.
    /// </summary>
    private EResultType? _eResultType;
    private ERequestType? _requestType;
    private TagBattleClearingResult _tagBattleClearingResult = null;
    private int? _levelId;
    private int? _clearCount;
    private int? _copyCount;
    private int? _unendingWar;
    private string _eSpecialItemIdList;
    private readonly global::System.Collections.Generic.List<TagSweepInfo> _tagSweepInfoList = new global::System.Collections.Generic.List<TagSweepInfo>();
    private readonly global::System.Collections.Generic.List<string> _tagMapRecord = new global::System.Collections.Generic.List<string>();
    private readonly global::System.Collections.Generic.List<string> _tagCopyLevelRecord = new global::System.Collections.Generic.List<string>();
    private readonly global::System.Collections.Generic.List<string> _tagItemList = new global::System.Collections.Generic.List<string>();

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EResultType eResultType
    {
      // An absent result reads as NONE (-1), which stays distinct from F_SWEEP_OK (0).
      get { return _eResultType ?? EResultType.NONE; }
      set { _eResultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eResultTypeSpecified
    {
      get { return _eResultType != null; }
      // Setting the flag true on an unset field stores NONE and marks it present. TwosComplement
      // then writes -1 as a ten-byte varint.
      set { if (value == (_eResultType == null)) _eResultType = value ? this.eResultType : (EResultType?)null; }
    }
    private bool ShouldSerializeeResultType() { return eResultTypeSpecified; }
    private void ReseteResultType() { eResultTypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ERequestType requestType
    {
      // An absent request type reads as SWEEP_LEVEL_TICKET, so a reply lacking it looks like a
      // sweep reply. requestTypeSpecified tells the two apart.
      get { return _requestType ?? ERequestType.SWEEP_LEVEL_TICKET; }
      set { _requestType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestTypeSpecified
    {
      get { return _requestType != null; }
      set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (ERequestType?)null; }
    }
    private bool ShouldSerializerequestType() { return requestTypeSpecified; }
    private void ResetrequestType() { requestTypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tagBattleClearingResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TagBattleClearingResult tagBattleClearingResult
    {
      get { return _tagBattleClearingResult; }
      set { _tagBattleClearingResult = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelId
    {
      get { return _levelId ?? default(int); }
      set { _levelId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelIdSpecified
    {
      get { return _levelId != null; }
      set { if (value == (_levelId == null)) _levelId = value ? this.levelId : (int?)null; }
    }
    private bool ShouldSerializelevelId() { return levelIdSpecified; }
    private void ResetlevelId() { levelIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"clearCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int clearCount
    {
      get { return _clearCount ?? default(int); }
      set { _clearCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool clearCountSpecified
    {
      get { return _clearCount != null; }
      set { if (value == (_clearCount == null)) _clearCount = value ? this.clearCount : (int?)null; }
    }
    private bool ShouldSerializeclearCount() { return clearCountSpecified; }
    private void ResetclearCount() { clearCountSpecified = false; }

    /// <summary>
    /// Repeated lists are get-only. Decoding into an existing instance appends to whatever entries
    /// it already holds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"tagSweepInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TagSweepInfo> tagSweepInfoList
    {
      get { return _tagSweepInfoList; }
    }

    /// <summary>
    /// Each string is one repeated entry. Its content is not parsed or checked here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"tagMapRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> tagMapRecord
    {
      get { return _tagMapRecord; }
    }

    [global::ProtoBuf.ProtoMember(8, Name=@"tagCopyLevelRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> tagCopyLevelRecord
    {
      get { return _tagCopyLevelRecord; }
    }

    [global::ProtoBuf.ProtoMember(9, Name=@"tagItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> tagItemList
    {
      get { return _tagItemList; }
    }

    /// <summary>
    /// Field 10 sits after fields 7 to 9 in source. Only the number matters on the wire, so new
    /// fields must take unused numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"copyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int copyCount
    {
      get { return _copyCount ?? default(int); }
      set { _copyCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool copyCountSpecified
    {
      get { return _copyCount != null; }
      set { if (value == (_copyCount == null)) _copyCount = value ? this.copyCount : (int?)null; }
    }
    private bool ShouldSerializecopyCount() { return copyCountSpecified; }
    private void ResetcopyCount() { copyCountSpecified = false; }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"unendingWar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int unendingWar
    {
      get { return _unendingWar ?? default(int); }
      set { _unendingWar = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool unendingWarSpecified
    {
      get { return _unendingWar != null; }
      set { if (value == (_unendingWar == null)) _unendingWar = value ? this.unendingWar : (int?)null; }
    }
    private bool ShouldSerializeunendingWar() { return unendingWarSpecified; }
    private void ResetunendingWar() { unendingWarSpecified = false; }

    /// <summary>
    /// A single string despite its name. An absent value reads as "", and
    /// eSpecialItemIdListSpecified tells it apart from a sent empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"eSpecialItemIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string eSpecialItemIdList
    {
      get { return _eSpecialItemIdList ?? ""; }
      set { _eSpecialItemIdList = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eSpecialItemIdListSpecified
    {
      get { return _eSpecialItemIdList != null; }
      set { if (value == (_eSpecialItemIdList == null)) _eSpecialItemIdList = value ? this.eSpecialItemIdList : (string)null; }
    }
    private bool ShouldSerializeeSpecialItemIdList() { return eSpecialItemIdListSpecified; }
    private void ReseteSpecialItemIdList() { eSpecialItemIdListSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    // end Server to Client

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapAnimationState")]
  public class MapAnimationState : global::ProtoBuf.IExtensible
  {
    private int _normalMapId;
    private int _normalAnimState;
    private int _eliteMapId;
    private int _eliteAnimState;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"normalMapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int normalMapId
    {
      get { return _normalMapId; }
      set { _normalMapId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"normalAnimState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int normalAnimState
    {
      get { return _normalAnimState; }
      set { _normalAnimState = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"eliteMapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eliteMapId
    {
      get { return _eliteMapId; }
      set { _eliteMapId = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"eliteAnimState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eliteAnimState
    {
      get { return _eliteAnimState; }
      set { _eliteAnimState = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// times is required and always written. tagItemList may be empty, in which case nothing is
  /// written for it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagSweepInfo")]
  public class TagSweepInfo : global::ProtoBuf.IExtensible
  {
    private int _times;
    private readonly global::System.Collections.Generic.List<string> _tagItemList = new global::System.Collections.Generic.List<string>();

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    [global::ProtoBuf.ProtoMember(2, Name=@"tagItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> tagItemList
    {
      get { return _tagItemList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
