/*
 * Holds one inventory entry: its item id, count, bag slot and owner id, plus the item's config
 * row, which the constructor loads once and the display helpers then read. The id, count, slot and
 * owner are read-only after construction; only starNum can change later. The name, icon and
 * postfixed name fall back to an empty string when no config was loaded. ItemShowInfo is a
 * separate value type that bundles how a slot is selected, how it is drawn and whether it shows a
 * tip.
 */
using ItemBag;

namespace ItemNameSpace
{
    /// <summary>
    /// 道具数据
    /// </summary>
    public class ItemInfo
    {
        public ItemInfo(int itemID = 0, int num = 0, int slotIndex = 0, string playerID = "")   //0指不显示
        {
            _itemID = itemID;
            _playerID = playerID;
            _slotIndex = slotIndex;
            _num = num;
            // The config lookup is skipped for ids of 0 or below, so a default ItemInfo() carries
            // no config and its text getters return empty strings.
            if (itemID > 0)
                _itemCfg = ItemCfgHelper.instance.GetConfig(_itemID);
        }
        #region 属性
        private int _itemID;//物品模型Id
        /// <summary>
        /// 物品模型Id
        /// </summary>
        public int itemID
        {
            get { return _itemID; }
        }

        private string _playerID = string.Empty;//玩家唯一id
        /// <summary>
        /// 玩家唯一id
        /// </summary>
        public string playerID
        {
            get { return _playerID; }
        }

        private int _slotIndex;//背包位置
        /// <summary>
        /// 背包位置
        /// </summary>
        public int slotIndex
        {
            get { return _slotIndex; }
        }

        private int _num;//数量
        /// <summary>
        /// 数量
        /// </summary>
        public int num
        {
            get { return _num; }
        }

        public int starNum { get; set; }//星级

        private BaseItemCfg _itemCfg;//物品表里面的类
        #endregion

        /// <summary>
        /// 获取名字
        /// </summary>
        /// <returns></returns>
        public string getName()
        {
            return _itemCfg != null ? _itemCfg.name : string.Empty;
        }

        /// <summary>
        /// 返回ICON路径
        /// </summary>
        public string IconPath
        {
            get
            {
                if (_itemCfg == null)
                    return string.Empty;
                else
                    return _itemCfg.icon;
            }
        }

        /// <summary>
        /// 返回带后缀的名字
        /// </summary>
        /// <returns></returns>
        public string GetNameWithPostfix()
        {
            if (null == _itemCfg)
            {
                return string.Empty;
            }
            string itemName = _itemCfg.name;
            // The type comes from ItemCfgHelper.GetItemTypeById on the id, not from the loaded
            // config.
            ItemBag.EItemTypeDef type = GetItemType();
            // Only SPRITE_PIECE changes the name, by appending the localized text stored under key
            // "203". The Magic, SOUL_GRIND and SOUL_STONE cases, and every other type, return the
            // config name unchanged.
            switch (type)
            {
                case ItemBag.EItemTypeDef.SPRITE_PIECE:
                    {
                        itemName += CodeChineseHelper.instance.GetCfg("203").Text;
                    }
                    break;
                case ItemBag.EItemTypeDef.Magic:
                    { }
                    break;
                case ItemBag.EItemTypeDef.SOUL_GRIND:
                    { }
                    break;
                case ItemBag.EItemTypeDef.SOUL_STONE:
                    { }
                    break;
            }
            return itemName;
        }

        /// <summary>
        /// 获取道具类型
        /// </summary>
        /// <returns></returns>
        public ItemBag.EItemTypeDef GetItemType()
        {
            return ItemCfgHelper.GetItemTypeById(_itemID);
        }

        /// <summary>
        /// 获取道具品质
        /// </summary>
        /// <returns></returns>
        public eQualityType GetQuality()
        {
            // Casts the config's quality number straight to eQualityType. Unlike getName and
            // IconPath there is no null-config fallback, so this needs an instance built with a
            // positive id whose config was found.
            return (eQualityType)_itemCfg.quality;
        }
    }

    /// <summary>
    /// 格子显示信息
    /// </summary>
    public struct ItemShowInfo
    {
        public SlotSelectType _selectType;     //格子选中时的方式
        public SlotShowType _showType;         //格子显示方式
        public bool _isShowTip;                //是否显示提示框

        /// <summary>
        /// A struct constructor must assign every field. The defaults give no tip, Green_TickOff
        /// selection and BASIC display.
        /// </summary>
        public ItemShowInfo(bool isShowTip = false, SlotSelectType selectType = SlotSelectType.Green_TickOff, SlotShowType showType = SlotShowType.BASIC)
        {
            _selectType = selectType;
            _showType = showType;
            _isShowTip = isShowTip;
        }
    }
}
