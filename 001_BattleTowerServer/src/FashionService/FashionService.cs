/*
 * Defines protobuf-net messages for fashion events. FashionRequest sends an event type with an
 * optional fashion id, renew plan id and wear flag; FashionResponse returns an error code,
 * optional tips and an optional FashionCommon block. FashionCommon nests the worn set
 * (FashionUsed) and the buy/renew configuration (FashionBuyRenewCfg), each null when absent.
 * Optional scalars keep the nullable-backing, Specified-flag and ShouldSerialize pattern
 * throughout. FashionUsed adds helpers that clone, overwrite and compare worn ids and test whether
 * an id is worn, and FashionBuyRenewCfg can ask each of its entries to sort itself.
 */
using System;
namespace FashionService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionRequest")]
  public class FashionRequest : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// eventType is required in the request and always written, unlike in FashionResponse where it
    /// is optional.
    /// </summary>
    private FashionService.FashionEventType _eventType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public FashionService.FashionEventType eventType
    {
      get { return _eventType; }
      set { _eventType = value; }
    }
    private int? _fashionId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fashionId
    {
      get { return _fashionId ?? default(int); }
      set { _fashionId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fashionIdSpecified
    {
      get { return _fashionId != null; }
      set { if (value == (_fashionId == null)) _fashionId =  value ? this.fashionId : (int?)null; }
    }
    private bool ShouldSerializefashionId() { return fashionIdSpecified; }
    private void ResetfashionId() { fashionIdSpecified = false; }
    
    private string _buyRenewPlanId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buyRenewPlanId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string buyRenewPlanId
    {
      // An unset plan id reads as an empty string; buyRenewPlanIdSpecified separates "not sent"
      // from "sent empty".
      get { return _buyRenewPlanId ?? ""; }
      set { _buyRenewPlanId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buyRenewPlanIdSpecified
    {
      get { return _buyRenewPlanId != null; }
      set { if (value == (_buyRenewPlanId == null)) _buyRenewPlanId = value ? this.buyRenewPlanId : (string)null; }
    }
    private bool ShouldSerializebuyRenewPlanId() { return buyRenewPlanIdSpecified; }
    private void ResetbuyRenewPlanId() { buyRenewPlanIdSpecified = false; }
    
    private bool? _wearNow;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wearNow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool wearNow
    {
      // An unset wearNow reads as false, so only wearNowSpecified tells an omitted flag apart from
      // an explicit false.
      get { return _wearNow ?? default(bool); }
      set { _wearNow = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool wearNowSpecified
    {
      get { return _wearNow != null; }
      set { if (value == (_wearNow == null)) _wearNow =  value ? this.wearNow : (bool?)null; }
    }
    private bool ShouldSerializewearNow() { return wearNowSpecified; }
    private void ResetwearNow() { wearNowSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionResponse")]
  public class FashionResponse : global::ProtoBuf.IExtensible
  {
    
    private FashionService.FashionEventType? _eventType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public FashionService.FashionEventType eventType
    {
      // When tag 1 is absent, eventType reads as getFashiondata rather than the enum's default,
      // while eventTypeSpecified still reports false.
      get { return _eventType ?? FashionService.FashionEventType.getFashiondata; }
      set { _eventType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eventTypeSpecified
    {
      get { return _eventType != null; }
      // Setting eventTypeSpecified = true on an unset field copies the getter's fallback, so
      // getFashiondata is then stored and sent explicitly.
      set { if (value == (_eventType == null)) _eventType =  value ? this.eventType : (FashionService.FashionEventType?)null; }
    }
    private bool ShouldSerializeeventType() { return eventTypeSpecified; }
    private void ReseteventType() { eventTypeSpecified = false; }
    
    private int? _fashionId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fashionId
    {
      get { return _fashionId ?? default(int); }
      set { _fashionId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fashionIdSpecified
    {
      get { return _fashionId != null; }
      set { if (value == (_fashionId == null)) _fashionId =  value ? this.fashionId : (int?)null; }
    }
    private bool ShouldSerializefashionId() { return fashionIdSpecified; }
    private void ResetfashionId() { fashionIdSpecified = false; }
    
    /// <summary>
    /// error is required and has no Specified pair, so a response always carries it, at the enum's
    /// default if never assigned.
    /// </summary>
    private ErrorService.ErrorType _error;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorService.ErrorType error
    {
      get { return _error; }
      set { _error = value; }
    }
    private string _tips;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tips
    {
      get { return _tips ?? ""; }
      set { _tips = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipsSpecified
    {
      get { return _tips != null; }
      set { if (value == (_tips == null)) _tips = value ? this.tips : (string)null; }
    }
    private bool ShouldSerializetips() { return tipsSpecified; }
    private void Resettips() { tipsSpecified = false; }
    
    /// <summary>
    /// This nested message has no Specified flag. A null value means tag 5 is not written, and a
    /// response read without tag 5 leaves it null, so readers must null-check before use.
    /// </summary>
    private FashionService.FashionCommon _fashionCommon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fashionCommon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
        public FashionService.FashionCommon fashionCommon
    {
      get { return _fashionCommon; }
      set { _fashionCommon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionCommon")]
  public class FashionCommon : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Both nested members default to null and are written only when assigned, so a FashionCommon
    /// may carry either part alone.
    /// </summary>
    private FashionService.FashionUsed _usedFashion;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usedFashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
        public FashionService.FashionUsed usedFashion
    {
      get { return _usedFashion; }
      set { _usedFashion = value; }
    }
    private FashionService.FashionBuyRenewCfg _buyRenewCfg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyRenewCfg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
        public FashionService.FashionBuyRenewCfg buyRenewCfg
    {
      get { return _buyRenewCfg; }
      set { _buyRenewCfg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionUsed")]
  public class FashionUsed : global::ProtoBuf.IExtensible
  {
  /// <summary>
  /// Creates an instance with every id unset and gender and career at 0.
  /// </summary>
  public FashionUsed()
  {}

  /// <summary>
  /// The Suit, Wing, Pet and special effect ids are copied as raw nullable fields, so an unset
  /// one stays unset in the copy. Extension data and gender/career are not copied.
  /// </summary>
  private FashionUsed(FashionUsed data)
  {
    // These Specified assignments are superseded by the raw field copies below. For example, if
    // the source SuitId is 5, SuitIdSpecified = true first stores 0 and _SuitId = 5 then replaces
    // it, so presence and value both end up matching the source.
    this.SuitIdSpecified = data.SuitIdSpecified;
    this.WingIdSpecified = data.WingIdSpecified;
    this.PetIdSpecified = data.PetIdSpecified;
    this._SuitId = data._SuitId;
    this._WingId = data._WingId;
    this._PetId = data._PetId;
    this._SpecialEffectId = data._SpecialEffectId;
  }
    
    private int? _SuitId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"SuitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SuitId
    {
      get { return _SuitId ?? default(int); }
      set { _SuitId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool SuitIdSpecified
    {
      get { return _SuitId != null; }
      set { if (value == (_SuitId == null)) _SuitId =  value ? this.SuitId : (int?)null; }
    }
    private bool ShouldSerializeSuitId() { return SuitIdSpecified; }
    private void ResetSuitId() { SuitIdSpecified = false; }
    
    private int? _WingId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"WingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WingId
    {
      get { return _WingId ?? default(int); }
      set { _WingId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool WingIdSpecified
    {
      get { return _WingId != null; }
      set { if (value == (_WingId == null)) _WingId =  value ? this.WingId : (int?)null; }
    }
    private bool ShouldSerializeWingId() { return WingIdSpecified; }
    private void ResetWingId() { WingIdSpecified = false; }
    
    private int? _PetId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"PetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PetId
    {
      get { return _PetId ?? default(int); }
      set { _PetId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool PetIdSpecified
    {
      get { return _PetId != null; }
      set { if (value == (_PetId == null)) _PetId =  value ? this.PetId : (int?)null; }
    }
    private bool ShouldSerializePetId() { return PetIdSpecified; }
    private void ResetPetId() { PetIdSpecified = false; }
    
    private int? _SpecialEffectId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SpecialEffectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SpecialEffectId
    {
      get { return _SpecialEffectId ?? default(int); }
      set { _SpecialEffectId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool SpecialEffectIdSpecified
    {
      get { return _SpecialEffectId != null; }
      set { if (value == (_SpecialEffectId == null)) _SpecialEffectId =  value ? this.SpecialEffectId : (int?)null; }
    }
    private bool ShouldSerializeSpecialEffectId() { return SpecialEffectIdSpecified; }
    private void ResetSpecialEffectId() { SpecialEffectIdSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Returns null for a null source; otherwise it returns a new instance built by the private
    /// copy constructor, whose gender and career start at 0 whatever the source holds.
    /// </summary>
    public static FashionUsed Create(FashionUsed data)
    {
      if (data == null) return null;
      return new FashionUsed(data);
    }

    /// <summary>
    /// gender and career have no ProtoMember attribute, so the protobuf contract neither writes nor
    /// reads them; they live only in memory.
    /// </summary>
    public int gender { get; set; }
    public int career { get; set; }

    /// <summary>
    /// Overwrites the four ids of this existing instance in place, so every holder of this
    /// reference sees the new values. A null source leaves it unchanged, and its own gender, career
    /// and extension data are kept.
    /// </summary>
    public void Copy(FashionUsed data)
    {
      if (data == null) return;
      this.SuitIdSpecified = data.SuitIdSpecified;
      this.WingIdSpecified = data.WingIdSpecified;
      this.PetIdSpecified = data.PetIdSpecified;
      this._SuitId = data._SuitId;
      this._WingId = data._WingId;
      this._PetId = data._PetId;
      this._SpecialEffectId = data._SpecialEffectId;
    }

    /// <summary>
    /// Compares the nullable backing fields, not the getters, so an unset id and an explicit 0
    /// differ. With a._SuitId null and b._SuitId 0, the lifted == gives false even though both
    /// getters return 0. Two null references count as equal, exactly one null gives false, and
    /// gender and career are ignored.
    /// </summary>
    public static bool IsFashionIdEqual(FashionUsed a, FashionUsed b)
    {
      if (a == null && b == null) return true;
      if (a != null && b != null)
      {
        return a._SuitId == b._SuitId
          && a._WingId == b._WingId
          && a._PetId == b._PetId
          && a._SpecialEffectId == b._SpecialEffectId;
      }
      return false;
    }

    public static bool IsWearFashion(FashionUsed fashionUsed, int fashionID)
    {
      // The check reads the getters, where an unset slot is 0. Rejecting ids of 0 or below keeps
      // an unset slot from matching; for example, fashionID 0 against an empty FashionUsed would
      // otherwise return true.
      if (fashionUsed == null || fashionID <= 0) return false;
      // Only the suit, wing and pet slots are checked; SpecialEffectId takes no part in this test.
      return fashionUsed.SuitId == fashionID || fashionUsed.WingId == fashionID || fashionUsed.PetId == fashionID;
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionBuyRenewCfg")]
  public class FashionBuyRenewCfg : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Readonly and getter-only: deserialization appends entries to this list, and it stays empty,
    /// not null, when tag 1 is absent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FashionService.FashionBuyRenew> _buyRenewList = new global::System.Collections.Generic.List<FashionService.FashionBuyRenew>();
    [global::ProtoBuf.ProtoMember(1, Name=@"buyRenewList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FashionService.FashionBuyRenew> buyRenewList
    {
      get { return _buyRenewList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Calls each entry's own Sort in list order. The order of buyRenewList itself is not changed,
    /// and an empty list does nothing.
    /// </summary>
    public void Sort()
    {
      foreach (FashionService.FashionBuyRenew buyRenew in _buyRenewList)
      {
        buyRenew.Sort();
      }
    }
  }
  
  }
