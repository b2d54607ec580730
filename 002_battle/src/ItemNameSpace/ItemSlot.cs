/*
 * Drives one item cell in the UI. Awake caches the cell's child widgets and hides the select,
 * reduce and hot markers. UpdateWithData then stores an ItemInfo and ItemShowInfo, binds the click
 * callbacks and redraws. The redraw goes through UpdateSlot to ShowBasicElements, which sets the
 * name, quality frame, count, icon, flag and select sprite from the stored item; InitTips then
 * registers a tip if one is requested. SetSize and SetScale resize the cell and its labels
 * afterwards.
 */
using System;
using GameFramework;
using UnityEngine;
using ItemBag;
using CONFIG_role;

namespace ItemNameSpace
{
    public class ItemSlot : MonoBehaviour
	{
        public const string Path = "Assets/UIPrefab/MainCity/Common/Part_Item.prefab";

		public delegate void BtnEventHandler(ItemSlot slot);

        private GameObject m_iconGo;
        private UISprite m_Quality;
        private UISprite m_select;
        private UISprite m_flag;
        private UILabel m_Count;
        private UILabel m_Name;

        /// <summary>
        /// Placeholder item used until UpdateWithData supplies real data, so itemInfo returns an
        /// object even before the first update.
        /// </summary>
        private ItemInfo _itemInfo = new ItemInfo(0, 0, 0, string.Empty);
        private ItemShowInfo _showInfo;

        public ItemInfo itemInfo { get { return _itemInfo; } set { _itemInfo = value; } }

		public static string GetItemGameObject()
		{
			return Path;
		}
		
		private void Awake()
		{
			InitComponents();
		}

        private void InitComponents()
        {
            m_iconGo = gameObject.FindCom("bg/Icon");
            m_Quality = gameObject.FindThenScript<UISprite>("bg/Quality");
            m_select = gameObject.FindThenScript<UISprite>("bg/Select");
            m_flag = gameObject.FindThenScript<UISprite>("bg/Flag");
            m_Count = gameObject.FindThenScript<UILabel>("Count");
            m_Name = gameObject.FindThenScript<UILabel>("Name");

            var selectObj = gameObject.FindCom("bg/Select");
            if (null != selectObj)
            {
                selectObj.SetActive(false);
            }

            var reduceObj = gameObject.FindCom("bg/Reduce");
            if (null != reduceObj)
            {
                reduceObj.SetActive(false);
            }

            var hotObj = gameObject.FindCom("bg/Hot");
            if (null != hotObj) { 
                hotObj.SetActive(false);
            }
        }

        private void ShowBasicElements()
        {
            SetName (_itemInfo.getName ());

            // When the id has no item config, the quality frame is cleared instead of being looked
            // up by quality.
            m_Quality.spriteName = ItemCfgHelper.instance.GetConfig(_itemInfo.itemID) == null ? string.Empty : SpriteUtil.GetGoodsQuality((int)_itemInfo.GetQuality());

            SetItemCountLabel();

            SetIconSprite();

            SetFlagSprite();

            SetSelectSprite();
        }

        public void SetName(string name)
        {
            m_Name .text = String.IsNullOrEmpty (name) ? string.Empty : name;
        }

        private void SetSelectSprite()
        {
            string spriteName = null;
            // Only the two listed select types have a sprite; any other value leaves spriteName
            // null, which becomes an empty sprite name below.
            switch (_showInfo._selectType) {
                case SlotSelectType.Green_TickOff:
                    spriteName = "ect_ranks_choice_LvSe";
                    break;
                case SlotSelectType.Yellow_Frame:
                    spriteName = "Gezi_Target";
                    break;
            }

            m_select.spriteName = spriteName ?? string.Empty;
        }

		private void SetItemCountLabel()
		{
			int num = _itemInfo.num;
			// Zero or negative counts show no text, so a count of 0 reads blank and a count of 5
			// reads "5".
			m_Count.text = num <= 0 ? string.Empty : num.ToString();
		}
		
		private void SetIconSprite()
		{
			GameUtil.LoadPic(m_iconGo,_itemInfo.IconPath,ViewID.Invaild);
		}
		
		private void SetFlagSprite()
		{
			EItemTypeDef itemType = _itemInfo.GetItemType();

            // The matched cases set a flag sprite and activate the flag object; the default case
            // only clears the sprite name and does not change whether the flag object is active.
            switch (itemType)
            {
                case EItemTypeDef.eItemTypeSummonScroll:
                    m_flag.spriteName = "JiaoBiao_SuiPian";
                    m_flag.gameObject.SetActive(true);
                    break;
                case EItemTypeDef.eItemTypeMagic:
                    MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(_itemInfo.itemID) as MagicCfg;
                    // Magic items get the piece flag only when magicType is 1; any other magic
                    // item keeps the flag's previous sprite and active state.
                    if (magicCfg != null && magicCfg.magicType == 1)
                    {
                        m_flag.spriteName = "JiaoBiao_SuiPian";
                        m_flag.gameObject.SetActive(true);
                    }
                    break;
                case EItemTypeDef.eItemTypeHeroSoul:
                    m_flag.spriteName = "JiaoBiao_LingHunShi";
                    m_flag.gameObject.SetActive(true);
                    break;
                default:
                    m_flag.spriteName = string.Empty;
                    break;
            }
		}
        
        /// <summary>
        /// Reads the active state of the bg/Select child, which is looked up on each call. Awake
        /// turns it off, so a slot reads as unselected until setSelectState(true).
        /// </summary>
        public bool isSelected()
        {
            var gameObject = transform.gameObject;
            var selectGameObject = gameObject.transform.Find("bg/Select");
            var slectSprite = selectGameObject.gameObject;
            return slectSprite.activeSelf;
        }

        public void setSelectState(bool state)
        {
            var gameObject = transform.gameObject;
            var selectGameObject = gameObject.transform.Find("bg/Select");
            var slectSprite = selectGameObject.gameObject;
            slectSprite.SetActive(state);
        }
        
        void SetGameObjectCallback(GameObject obj, BtnEventHandler callback)
        {
			// A null callback returns before touching the listener, so any handler bound earlier
			// stays in place.
			if (null == callback) {
				return;
			}
			var listener = GoEventHelper.GetEvtListener(obj);
            // The lambda captures this slot, so the handler receives the slot rather than the
            // clicked GameObject.
            listener.onClick = (GameObject go) => { callback(this); };
        }

        public void SetItemClickedDelegate(BtnEventHandler callback)
        {
            var gameObject = transform.gameObject;
            SetGameObjectCallback(gameObject, callback);
        }

        /// <summary>
        /// Binds the handler to the bg/Reduce child rather than to the slot root.
        /// </summary>
        public void SetCutClickedHandler(BtnEventHandler callback)
        {
            var gameObject = transform.gameObject;
            var bgGameObject = gameObject.transform.Find("bg/Reduce");
            var reduceGameObject = bgGameObject.gameObject;
            SetGameObjectCallback(reduceGameObject, callback);
        }

        public void func(GameObject parent,
            int itemID,
            BtnEventHandler selectCallback = null,
            BtnEventHandler reduceCallback = null)
        {
            ItemInfo info = new ItemInfo(itemID);
        }

        void InitData(ItemInfo info, ItemShowInfo showInfo = default, BtnEventHandler selectCallback = null, BtnEventHandler reduceCallback = null)
        {
            _itemInfo = info;
            _showInfo = showInfo;
            SetItemClickedDelegate(selectCallback);
            SetCutClickedHandler(reduceCallback);
        }

        public void UpdateWithData(int itemID, ItemShowInfo showInfo = default, BtnEventHandler selectCallback = null, BtnEventHandler reduceCallback = null)
        {
            var info = new ItemInfo(itemID);

            UpdateWithData(info, showInfo, selectCallback, reduceCallback);
        }

        public void UpdateWithData(ItemInfo info, ItemShowInfo showInfo = default, BtnEventHandler selectCallback = null, BtnEventHandler reduceCallback = null)
        {
            // Order matters: data and callbacks are bound first, then UpdateSlot draws from
            // _showInfo and _itemInfo, and InitTips adds the tip last.
            InitData(info, showInfo, selectCallback, reduceCallback);

            UpdateSlot();

            InitTips();
        }

        /// <summary>
        /// With no showInfo passed to UpdateWithData, _showInfo holds the struct's zero values: no
        /// tip, the basic layout and no select mark.
        /// </summary>
        public void InitTips()
        {
            // A tip keyed by the item id as text is added on every update that has _isShowTip set.
            if (_showInfo._isShowTip)
            {
                var gameObject = transform.gameObject;
                UIItemTipsMgr.instance.AddItemTip(gameObject, new ItemTipsData(_itemInfo.itemID.ToString()) );
            }
        }

        public void SetScale(float scale)
        {
            // A scale of 0.1 or below, or a current x scale of 0.1 or below, is ignored and leaves
            // the slot unchanged.
            if(scale > 0.1)
            {
                //resize root
                Func<int, int> CalcFont = delegate (int fontSize)
                {
                    // The new font size is the floor of the current size times scale, never below
                    // 18. For example, 24 at scale 0.5 gives 12, which is raised to 18, and 20 at
                    // scale 1.5 gives 30. Because it starts from the current size, repeated calls
                    // compound.
                    return (int)Math.Max(Math.Floor(fontSize * scale), 18);
                };
                
                if(gameObject.transform.localScale.x > 0.1)
                {
                    float ratio = scale / gameObject.transform.localScale.x;
                    gameObject.transform.localScale = new Vector3(scale, scale, 1);
                    m_Name.fontSize = CalcFont(m_Name.fontSize);
                    m_Count.fontSize = CalcFont(m_Count.fontSize);
                }                
            }
        }

        public void SetSize(Vector2 size)
        {
            // A target of 0.01 or less on either axis returns early with no change.
            if(size.x <= 0.01 || size.y <= 0.01)
            {
                return;
            }

            var widget = gameObject.FindThenScript<UIWidget>(string.Empty);
            if(null == widget)
            {
                return;
            }
        
            var widgetSize = (Vector3)widget.localSize;

            // A widget of zero size would divide by zero in the ratio below, so it also returns
            // early.
            if(widgetSize.x <= 0.01 || widgetSize.y <= 0.01)
            {
                return;
            }

            // Uses the smaller ratio so the cell fits both axes. A target of 100 by 50 over a 200
            // by 200 widget gives min(0.5, 0.25) = 0.25 for SetScale.
            var ratio = Math.Min(size.x / widgetSize.x, size.y / widgetSize.y);

            SetScale(ratio);
        }

        private void UpdateSlot()
        {
            // SHOP_STYLE draws nothing here; BASIC and any other show type draw the basic
            // elements.
            switch (_showInfo._showType)
            {
                case SlotShowType.BASIC:
                    ShowBasicElements();
                    break;
                case SlotShowType.SHOP_STYLE:
                    break;
                default:
                    ShowBasicElements();
                    break;
            }
        }
    }
}
