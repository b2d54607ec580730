/*
 * Defines the wire contracts for bag operations. A bag request carries an event type plus optional
 * item update entries, compose entries, a use entry and a buy entry. A bag response carries the
 * event type, item entries to sync, a success flag with tip text, and reward entries. Item entries
 * nest their extra attributes as a list of attribute entries. Every type keeps unknown tags in its
 * extension object, letting fields added on one side pass through the other unchanged.
 */
namespace ItemBag {
  /// <summary>
  /// One reward line in a response: an id held as text, with an amount. Both fields are required,
  /// so they are written even when the count is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardInfo")]
  public class RewardInfo : global::ProtoBuf.IExtensible
  {
    public RewardInfo() {}
    
    private string _rewardId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rewardId
    {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    private int _rewardCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardCount
    {
      get { return _rewardCount; }
      set { _rewardCount = value; }
    }

    /// <summary>
    /// Holds unknown fields. It is created only when a caller asks with createIfMissing true;
    /// otherwise it stays null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One extra attribute of an item: a numeric attribute id paired with a value that is carried as
  /// text, not as a number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagItemAttriData")]
  public class TagItemAttriData : global::ProtoBuf.IExtensible
  {
    public TagItemAttriData() {}
    
    private int _AttrId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"AttrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttrId
    {
      get { return _AttrId; }
      set { _AttrId = value; }
    }
    private string _AttValue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AttValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string AttValue
    {
      get { return _AttValue; }
      set { _AttValue = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One compose entry. Both fields are optional, so an entry can carry neither, one or both; unset
  /// fields read as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagCompose")]
  public class TagCompose : global::ProtoBuf.IExtensible
  {
    public TagCompose() {}
    
    private int? _mateId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mateId
    {
      // Reads 0 when unset. Assigning any value, 0 included, causes it to be written under tag 1.
      get { return this._mateId ?? default(int); }
      set { this._mateId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mateIdSpecified
    {
      get { return this._mateId != null; }
      set
      {
        // Changes state only on a real flip: true on an unset id stores 0, and false clears it so
        // tag 1 is omitted.
        if (value == (this._mateId == null)) this._mateId = value ? this.mateId : (int?) null;
      }
    }
    private bool ShouldSerializemateId() { return mateIdSpecified; }
    private void ResetmateId() { mateIdSpecified = false; }

    private int? _composeCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"composeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int composeCount
    {
      // Follows the same rule as mateId, for tag 2: an unset count reads as 0, and only
      // composeCountSpecified shows whether a count was sent.
      get { return this._composeCount ?? default(int); }
      set { this._composeCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool composeCountSpecified
    {
      get { return this._composeCount != null; }
      set
      {
        if (value == (this._composeCount == null)) this._composeCount = value ? this.composeCount : (int?) null;
      }
    }
    private bool ShouldSerializecomposeCount() { return composeCountSpecified; }
    private void ResetcomposeCount() { composeCountSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An item snapshot holding a numeric model id, a count and a text database id, all required,
  /// plus any number of extended attributes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagItemData")]
  public class TagItemData : global::ProtoBuf.IExtensible
  {
    public TagItemData() {}
    
    private int _modelId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private string _dbId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"dbId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dbId
    {
      get { return _dbId; }
      set { _dbId = value; }
    }
    /// <summary>
    /// The attribute list is created with the item and has no setter. Reading appends decoded
    /// entries to it, and an empty list adds nothing to the output.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TagItemAttriData> _ExtendAttr = new global::System.Collections.Generic.List<TagItemAttriData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"ExtendAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TagItemAttriData> ExtendAttr
    {
      get { return _ExtendAttr; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Names an item by its text database id, with a count to use. Both fields are required, so both
  /// always appear on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseItemInfo")]
  public class UseItemInfo : global::ProtoBuf.IExtensible
  {
    public UseItemInfo() {}
    
    private string _dbId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dbId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dbId
    {
      get { return _dbId; }
      set { _dbId = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Buys by model id, which here is text, while TagItemData carries its model id as an int. Code
  /// moving between the two must convert.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyItemInfo")]
  public class BuyItemInfo : global::ProtoBuf.IExtensible
  {
    public BuyItemInfo() {}
    
    private string _modelId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The outcome of a bag operation: a success flag and tip text. Both are required and always
  /// written, so a false flag is sent explicitly rather than left out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseInfo")]
  public class ResponseInfo : global::ProtoBuf.IExtensible
  {
    public ResponseInfo() {}
    
    private bool _success;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      get { return _tipMsg; }
      set { _tipMsg = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A bag request. Tag 1 is required and the rest are optional. The contract itself does not tie
  /// any of the other fields to a particular event type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgItemBagRequest")]
  public class MsgItemBagRequest : global::ProtoBuf.IExtensible
  {
    public MsgItemBagRequest() {}

    private EItemBagEventType _requestType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EItemBagEventType requestType
    {
      get { return _requestType; }
      set { _requestType = value; }
    }

    /// <summary>
    /// Both lists start empty and are filled by appending on read. They are never null, so callers
    /// add entries to them rather than assigning new lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TagItemData> _itemUpdateData = new global::System.Collections.Generic.List<TagItemData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"itemUpdateData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TagItemData> itemUpdateData
    {
      get { return _itemUpdateData; }
    }
  
    private readonly global::System.Collections.Generic.List<TagCompose> _compose = new global::System.Collections.Generic.List<TagCompose>();
    [global::ProtoBuf.ProtoMember(3, Name=@"compose", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TagCompose> compose
    {
      get { return _compose; }
    }
  
    /// <summary>
    /// Single-entry sub-messages are null until assigned, and a null one is not written. Readers
    /// must null-check useItemInfo and buyItemInfo.
    /// </summary>
    private UseItemInfo _useItemInfo = default(UseItemInfo);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"useItemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(UseItemInfo))]
    public UseItemInfo useItemInfo
    {
      get { return _useItemInfo; }
      set { _useItemInfo = value; }
    }
    private BuyItemInfo _buyItemInfo = default(BuyItemInfo);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buyItemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BuyItemInfo))]
    public BuyItemInfo buyItemInfo
    {
      get { return _buyItemInfo; }
      set { _buyItemInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgItemBagResponse")]
  public class MsgItemBagResponse : global::ProtoBuf.IExtensible
  {
    public MsgItemBagResponse() {}
    
    private EItemBagEventType _eventType;
    /// <summary>
    /// Required and always written, so the receiver can see which event the response answers even
    /// when every other field is empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EItemBagEventType eventType
    {
      get { return _eventType; }
      set { _eventType = value; }
    }
    /// <summary>
    /// The item entries and rewards are repeated fields that start empty. Deserialization appends
    /// to them, so merging a second payload into the same instance adds to, rather than replaces,
    /// the earlier entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TagItemData> _itemSyncDatas = new global::System.Collections.Generic.List<TagItemData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"itemSyncDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TagItemData> itemSyncDatas
    {
      get { return _itemSyncDatas; }
    }
  
    /// <summary>
    /// Null unless set. A response without tag 3 carries no success flag at all, so null must be
    /// handled separately from success being false.
    /// </summary>
    private ResponseInfo _rspInfo = default(ResponseInfo);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rspInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(ResponseInfo))]
    public ResponseInfo rspInfo
    {
      get { return _rspInfo; }
      set { _rspInfo = value; }
    }
    private readonly global::System.Collections.Generic.List<RewardInfo> _rewardInfo = new global::System.Collections.Generic.List<RewardInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rewardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RewardInfo> rewardInfo
    {
      get { return _rewardInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
