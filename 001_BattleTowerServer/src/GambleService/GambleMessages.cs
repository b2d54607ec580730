/*
 * Declares the protobuf-net message types for gamble drops, rewards, timers and item previews,
 * each mapping its properties to fixed field numbers on the wire. Optional scalars sit in nullable
 * backing fields so the serializer can tell an unset field from one set to zero or false. The
 * public getters hide that distinction by returning the default, while the Specified,
 * ShouldSerialize and Reset members expose and control presence. Required fields use plain backing
 * fields and are written every time. PreviewData carries two lists of ItemPreviewData, and every
 * type keeps an extension object so unknown fields survive a read and re-write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace GambleService
{
    /// <summary>
    /// All four fields are optional, so after deserialization only the fields the sender wrote come
    /// back as present and the rest read as zero.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"DropData")]
    public class DropData : IExtensible
    {
        /// <summary>
        /// Null means the field is absent on the wire, which is distinct from a present value of 0.
        /// </summary>
        private int? _freeCount;
        private int? _maxFreeCount;
        private int? _leftTime;
        private int? _guaranteenLeftCount;
        /// <summary>
        /// Holds unrecognised fields met during deserialization; it starts null and is created
        /// through GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes the int as a plain varint, so small non-negative values take one
        /// byte while a negative value costs ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"freeCount", DataFormat = DataFormat.TwosComplement)]
        public int freeCount
        {
            // An unset field reads as 0, so this getter cannot tell absent from zero;
            // freeCountSpecified can.
            get { return _freeCount ?? default(int); }
            // Any assignment, including 0, marks the field present and makes it serialize.
            set { _freeCount = value; }
        }
        
        [ProtoMember(2, IsRequired = false, Name = @"maxFreeCount", DataFormat = DataFormat.TwosComplement)]
        public int maxFreeCount
        {
            get { return _maxFreeCount ?? default(int); }
            set { _maxFreeCount = value; }
        }
        
        [ProtoMember(3, IsRequired = false, Name = @"leftTime", DataFormat = DataFormat.TwosComplement)]
        public int leftTime
        {
            get { return _leftTime ?? default(int); }
            set { _leftTime = value; }
        }
        
        /// <summary>
        /// 保底计数
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"guaranteenLeftCount", DataFormat = DataFormat.TwosComplement)]
        public int guaranteenLeftCount
        {
            get { return _guaranteenLeftCount ?? default(int); }
            set { _guaranteenLeftCount = value; }
        }
        
        /// <summary>
        /// The explicit implementation is called by protobuf-net and passes the field by ref, so
        /// the store is created only when createIfMissing is true and is then reused.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        
        #region ProtoBuf.Serializer.NonDefault property helper methods
        /// <summary>
        /// Setting true keeps the current value, or pins 0 if the field was unset, so on a fresh
        /// object freeCountSpecified = true causes an explicit 0 to be sent; setting false clears
        /// the field back to absent.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool freeCountSpecified { get { return _freeCount != null; } set { _freeCount = value ? freeCount : (int?)null; } }
        
        /// <summary>
        /// The serializer finds this by name and writes the field only when it is present.
        /// </summary>
        private bool ShouldSerializefreeCount() { return freeCountSpecified; }
        /// <summary>
        /// Resetting returns the field to absent rather than to 0.
        /// </summary>
        private void ResetfreeCount() { freeCountSpecified = false; }
        
        [XmlIgnore]
        [Browsable(false)]
        public bool maxFreeCountSpecified { get { return _maxFreeCount != null; } set { _maxFreeCount = value ? maxFreeCount : (int?)null; } }
        
        private bool ShouldSerializemaxFreeCount() { return maxFreeCountSpecified; }
        private void ResetmaxFreeCount() { maxFreeCountSpecified = false; }
        
        [XmlIgnore]
        [Browsable(false)]
        public bool leftTimeSpecified { get { return _leftTime != null; } set { _leftTime = value ? leftTime : (int?)null; } }
        
        private bool ShouldSerializeleftTime() { return leftTimeSpecified; }
        private void ResetleftTime() { leftTimeSpecified = false; }
        
        [XmlIgnore]
        [Browsable(false)]
        public bool guaranteenLeftCountSpecified { get { return _guaranteenLeftCount != null; } set { _guaranteenLeftCount = value ? guaranteenLeftCount : (int?)null; } }
        
        private bool ShouldSerializeguaranteenLeftCount() { return guaranteenLeftCountSpecified; }
        private void ResetguaranteenLeftCount() { guaranteenLeftCountSpecified = false; }
        #endregion
    }

    /// <summary>
    /// Both fields are required, so every message carries an item id and a count, and no presence
    /// helpers exist because nothing here is optional.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"GambleRewardData")]
    public class GambleRewardData : IExtensible
    {
        private string _itemId;
        /// <summary>
        /// A plain int, so an itemNum of 0 is still written as an explicit zero.
        /// </summary>
        private int _itemNum;
        private IExtension extensionObject;
        /// <summary>
        /// 物品类型，EnumItemId
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// 物品数量
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"itemNum", DataFormat = DataFormat.TwosComplement)]
        public int itemNum
        {
            get { return _itemNum; }
            set { _itemNum = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
          
    }

    /// <summary>
    /// This class follows DropData's optional-field pattern, with a bool flag alongside three int
    /// fields.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"GambleData")]
    public class GambleData : IExtensible
    {
        private int? _primaryTime;
        private int? _primaryCount;
        private int? _middleTime;
        /// <summary>
        /// The nullable bool lets the message distinguish an explicit false from an omitted flag.
        /// </summary>
        private bool? _isOpenAdvanced;
        private IExtension extensionObject;
        /// <summary>
        /// 初级免费剩余秒数
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"primaryTime", DataFormat = DataFormat.TwosComplement)]
        public int primaryTime
        {
            get { return _primaryTime ?? default(int); }
            set { _primaryTime = value; }
        }
        
        /// <summary>
        /// 初级可免费次数上限
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"primaryCount", DataFormat = DataFormat.TwosComplement)]
        public int primaryCount
        {
            get { return _primaryCount ?? default(int); }
            set { _primaryCount = value; }
        }
        
        /// <summary>
        /// 中级免费剩余秒数
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"middleTime", DataFormat = DataFormat.TwosComplement)]
        public int middleTime
        {
            get { return _middleTime ?? default(int); }
            set { _middleTime = value; }
        }
        
        /// <summary>
        /// DataFormat.Default encodes the bool as a varint of 0 or 1.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"isOpenAdvanced", DataFormat = DataFormat.Default)]
        public bool isOpenAdvanced
        {
            get { return _isOpenAdvanced ?? default(bool); }
            set { _isOpenAdvanced = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        
        #region ProtoBuf.Serializer.NonDefault property helper methods
        [XmlIgnore]
        [Browsable(false)]
        public bool primaryTimeSpecified { get { return _primaryTime != null; } set { _primaryTime = value ? primaryTime : (int?)null; } }
        
        private bool ShouldSerializeprimaryTime() { return primaryTimeSpecified; }
        private void ResetprimaryTime() { primaryTimeSpecified = false; }

        [XmlIgnore]
        [Browsable(false)]
        public bool primaryCountSpecified { get { return _primaryCount != null; } set { _primaryCount = value ? primaryCount : (int?)null; } }
        
        private bool ShouldSerializeprimaryCount() { return primaryCountSpecified; }
        private void ResetprimaryCount() { primaryCountSpecified = false; }
        
        [XmlIgnore]
        [Browsable(false)]
        public bool middleTimeSpecified { get { return _middleTime != null; } set { _middleTime = value ? middleTime : (int?)null; } }
        
        private bool ShouldSerializemiddleTime() { return middleTimeSpecified; }
        private void ResetmiddleTime() { middleTimeSpecified = false; }

        /// <summary>
        /// Setting true on an unset flag pins it to false, which is then sent explicitly.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool isOpenAdvancedSpecified { get { return _isOpenAdvanced != null; } set { _isOpenAdvanced = value ? isOpenAdvanced : (bool?)null; } }
        
        private bool ShouldSerializeisOpenAdvanced() { return isOpenAdvancedSpecified; }
        private void ResetisOpenAdvanced() { isOpenAdvancedSpecified = false; }
        #endregion
    }
    /// <summary>
    ///  查看物品响应信息
    /// </summary>   
    [Serializable]
    [ProtoContract(Name = @"PreviewData")]
    public class PreviewData : IExtensible
    {
        /// <summary>
        /// These are required scalars of the preview, so they are always written, as 0 when never
        /// assigned.
        /// </summary>
        private int _dropType;
        private int _minLevel;
        private int _maxLevel;
        private IExtension extensionObject;
        /// <summary>
        /// The lists are created with the object and have no setters, so they are never null;
        /// callers fill them with Add, and deserialization appends to these same instances.
        /// </summary>
        private readonly List<ItemPreviewData> _heroList = new List<ItemPreviewData>();
        private readonly List<ItemPreviewData> _itemList = new List<ItemPreviewData>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// 精灵列表
        /// </summary>
        [ProtoMember(1, Name = @"heroList", DataFormat = DataFormat.Default)]
        public List<ItemPreviewData> heroList { get { return _heroList; } }

        /// <summary>
        /// 物品列表
        /// </summary>
        [ProtoMember(2, Name = @"itemList", DataFormat = DataFormat.Default)]
        public List<ItemPreviewData> itemList { get { return _itemList; } }

        /// <summary>
        /// 杯子类型
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"dropType", DataFormat = DataFormat.TwosComplement)]
        public int dropType
        {
            get { return _dropType; }
            set { _dropType = value; }
        }

        /// <summary>
        /// 生成精灵最小等级
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"minLevel", DataFormat = DataFormat.TwosComplement)]
        public int minLevel
        {
            get { return _minLevel; }
            set { _minLevel = value; }
        }

        /// <summary>
        /// 生成精灵最大等级
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"maxLevel", DataFormat = DataFormat.TwosComplement)]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }
   
    }

    /// <summary>
    /// This is the entry type for both PreviewData lists: itemId is required, while isGuaranteen is
    /// optional and is only sent once assigned.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ItemPreviewData")]
    public class ItemPreviewData : IExtensible
    {
        private string _itemId;
        private bool? _isGuaranteen;
        private IExtension extensionObject;

        /// <summary>
        /// 物品Id
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// 是否保底物品
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"isGuaranteen", DataFormat = DataFormat.Default)]
        public bool isGuaranteen
        {
            // Reads false when the sender omitted the field.
            get { return _isGuaranteen ?? default(bool); }
            set { _isGuaranteen = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #region ProtoBuf.Serializer.NonDefault property helper methods
        /// <summary>
        /// These are the same presence helpers as on the other optional fields; setting false drops
        /// the field from the output.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool isGuaranteenSpecified { get { return _isGuaranteen != null; } set { _isGuaranteen = value ? isGuaranteen : (bool?)null; } }

        private bool ShouldSerializeisGuaranteen() { return isGuaranteenSpecified; }
        private void ResetisGuaranteen() { isGuaranteenSpecified = false; }
        #endregion
    }

}
