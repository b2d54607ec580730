/*
 * Drives one pooled item-slot widget built from a shared prefab. It caches the widget's child
 * objects, fills the icon, quality frame, name, count and corner badges from an item config id,
 * and forwards clicks and presses on the item and on its minus button to delegates the caller
 * sets. The static getters take an instance from a pool, reset its layout and return it; callers
 * then supply data through SetData, whose overloads all end in SetData(int, bool, bool). OnGC
 * clears per-use state when the object is recycled, so any new per-use state needs a matching
 * reset there or it carries over to the next user.
 */
using UnityEngine;
using System;
using GameFramework;

public class PartItemIcon : RecycleComponent {
    /// <summary>
    /// Both getters build from this one prefab, so the child names looked up in this class
    /// (Quality, Icon, Reduce/Reduce, Select1, Select2, Hot, bg and others) must exist in it.
    /// </summary>
    private const string prefabPath = "Assets/UIPrefab/MainCity/Common/Part_GoodsItem.prefab";
    /// <summary>
    /// The selection highlight that clicks and presses toggle. It is null while no selection style
    /// is chosen, which turns those toggles into no-ops.
    /// </summary>
    private GameObject stateObj = null;     //当前状态对象

    public int nCount { get; private set; }                    //数量
    /// <summary>
    /// When true, SetData registers a tip on this object and BindEvent does not bind OnItemPress.
    /// </summary>
    public bool bPressShowTip = false;          //是否按住显示tips
    public Action ItemOnClick;              //道具点击
    public Action CutOnClick;               //减号点击
    public Action<GameObject, bool> ItemOnPress;
    public Action<GameObject, bool> CutOnPress;
    public GoodSelectState SelectedState = GoodSelectState.None;     //选中状态
    public string SlotId { get; private set; }                  //格子id
    public int ModelId { get; private set; }                    //物品id

    private GameObject firstDropMark = null;    //首通掉落角标
    private GameObject obj_Quality = null;      //品质
    private GameObject obj_Icon = null;         //图标
    private GameObject obj_Reduce = null;       //移除
    private GameObject obj_Name = null;         //名字文本
    private GameObject obj_Count = null;        //数量文本
    private GameObject obj_Default = null;      //默认

    /// <summary>
    /// The two side effects are cached here by PlayEffectZuo, PlayEffectYou and OnDisable, and each
    /// of these looks them up again before using them.
    /// </summary>
    private GameObject effZuo;
    private GameObject effYou;

    // Use this for initialization
    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Clears the icon's identity, count, delegates and listeners so a recycled icon starts blank,
    /// and hides the selection, badge and effect children by name.
    /// </summary>
    public override void OnGC()
    {
        nCount = 0;
        stateObj = null;
        bPressShowTip = false;
        SelectedState = GoodSelectState.None;
        SlotId = string.Empty;
        ModelId = 0;
        ItemOnClick = null;
        CutOnClick = null;
        ItemOnPress = null;
        CutOnPress = null;
        // Each of these names must exist under the root, because the Find result is dereferenced
        // directly.
        string[] arrObj = new string[] { "Select1", "Select2", "SuiPian", "HunYu" ,"Hot","Fx_effect1"};
        foreach (string name in arrObj)
        {
            GameObject obj = this.gameObject.transform.Find(name).gameObject;
            obj.FastVisible(false);
        }
        HotActive = false;
        NameActive = false;
        CutActive = false;
        GoEventHelper.GetEvtListener(this.gameObject).onClick = null;
        GoEventHelper.GetEvtListener(this.gameObject).onPress = null;
        GameObject cutObj = this.transform.Find("Reduce/Reduce").gameObject;
        GoEventHelper.GetEvtListener(cutObj).onClick = null;
        GoEventHelper.GetEvtListener(cutObj).onPress = null;
        GameObject countObj = transform.Find("Count").gameObject;
        countObj.SetActive(false);
        countObj.GetComponent<UILabel>().text = string.Empty;
        GameObject obj2 = this.gameObject;
        //关闭拖拽拦截
        obj2.FindThenScript<BoxCollider>("bg").enabled = false;
        obj2.FindThenScript<UIDragScrollView>("bg").enabled = false;
    }

    /// <summary>
    /// 回收到对象池
    /// </summary>
    public void GC()
    {
        // Returns the whole GameObject, not just this component, to the common pool.
        Pools.DeleteFromCommonPool(this.gameObject);
    }

    /// <summary>
    /// 获取默认显示
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static PartItemIcon GetItemIcon(Transform parent, bool active = true, bool recycle = true)
    {
        GameObject obj = null;
        // recycle chooses the source: true takes an object from the common pool under parent, and
        // false takes a cached UI prefab tied to UI_MainViewNew. In both cases the object is then
        // reparented and its transform reset.
        if (recycle)
        {
            obj = Pools.CreateFromCommonPool((prefabPath), parent.gameObject, active);
        }
        else
        {
            obj = UIPoolManager.Instance.GetUIPrefab(prefabPath, ViewID.UI_MainViewNew);
        }

        // The local transform is reset after reparenting, so a pooled object keeps no position,
        // rotation or scale from its previous parent.
        obj.transform.parent = parent;
        obj.SetActive(active);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;

        PartItemIcon item = obj.GetComponent<PartItemIcon>();
        // A prefab without the component gets one added. An existing component is reset to the
        // normal layout, with hot, name and minus hidden, and its listeners are rebound.
        if (!item)
        {
            item = obj.AddComponent<PartItemIcon>();
            // On an active object AddComponent runs Awake at once, and Awake already calls Init
            // and fills obj_Quality. This check calls Init only when Awake was deferred because
            // the object is inactive.
            if (!item.obj_Quality)
                item.Init();
        }
        else{
            item.SetDefault(false);
            item.HotActive = false;
            item.NameActive = false;
            item.CutActive = false;
            // Rebinding is needed because OnGC nulls the click and press listeners on the root and
            // on Reduce/Reduce.
            item.BindEvent();
        }
            
        return item;
    }

    /// <summary>
    /// 获取默认显示
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static PartItemIcon GetEmptyItem(Transform parent, bool active = true)
    {
        // The object is always created active. On a reused component the empty-slot look is then
        // shown through SetDefault(true).
        GameObject obj = Pools.CreateFromCommonPool((prefabPath), parent.gameObject, true);
        obj.transform.parent = parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;

        PartItemIcon item = obj.GetComponent<PartItemIcon>();
        if (item == null)
        {
            item = obj.AddComponent<PartItemIcon>();
            if (!item.obj_Quality)
                item.Init();
        }
        else
            item.SetDefault(true);

        return item;
    }

    /// <summary>
    /// 获取已激活的图标
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static PartItemIcon GetActiveItemIcon(GameObject parent)
    {
        return GetItemIcon(parent.transform);
    }

    /// <summary>
    /// 设置道具或武将id
    /// </summary>
    /// <param name="id"></param>
    public void SetItemOrHeroId(string id)
    {
        // The string must parse as an int; the count label shows whatever nCount already holds.
        SetData(id, false);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Children are cached once. Default is optional and stays null when the prefab lacks it,
        // and SetDefault allows for that.
        obj_Quality = this.transform.Find("Quality").gameObject;
        obj_Icon = this.transform.Find("Icon").gameObject;
        obj_Reduce = this.transform.Find("Reduce").gameObject;
        obj_Name = this.transform.Find("Name").gameObject;
        obj_Count = this.transform.Find("Count").gameObject;
        Transform defaultTrans = this.transform.Find("Default");
        if (defaultTrans != null)
        {
            obj_Default = defaultTrans.gameObject;
        }

        SetDefault(false);
        HotActive = false;
        NameActive = false;
        CutActive = false;

        // This runs before any caller can set SelectedState, so it sees the initial None and
        // returns null.
        stateObj = GetSelectedObj();

        BindEvent();

        firstDropMark = gameObject.FindCom("first_drop_bg");
    }

    public void BindEvent()
    {
        GoEventHelper.GetEvtListener(this.gameObject).onClick = OnItemClick;
        if (!bPressShowTip)
        {
            GoEventHelper.GetEvtListener(this.gameObject).onPress = OnItemPress;
        }
        GoEventHelper.GetEvtListener(this.transform.Find("Reduce/Reduce").gameObject).onClick = OnCutClick;
        GoEventHelper.GetEvtListener(this.transform.Find("Reduce/Reduce").gameObject).onPress = OnCutPress;
    }

    public void EnlargeDragRec()
    {
        GameObject obj2 = this.gameObject;
        //扩大拖拽范围,防止拖拽事件被item拦截
        obj2.FindThenScript<BoxCollider>("bg").enabled = true;
        obj2.FindThenScript<UIDragScrollView>("bg").enabled = true;
    }

    #region Set Data
    public void SetData(int id, bool showZero = false, bool isFirstDrop = false)
    {
        // ModelId is stored even when the config lookup fails; in that case nothing else on the
        // widget changes.
        ModelId = id;
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(ModelId);
        if (cfg != null)
        {
            string iconPath = cfg.icon;
            // When the main role's Sex is 0 and the config is a FashionSpecialItem, its femaleIcon
            // replaces icon; every other config keeps icon.
            if (NSGameData.GameData.MainRole.Sex == 0)
            {
                FashionSpecialItem fashionItem = cfg as FashionSpecialItem;
                iconPath = fashionItem == null ? iconPath : fashionItem.femaleIcon;
            }
            GameObject icon = this.obj_Icon;
            GameUtil.LoadHeadIcon(icon, iconPath, ViewID.Invaild);
            // Turning the icon object off and back on gives its components a fresh
            // OnDisable/OnEnable pass after the new icon is requested.
            icon.SetActive(false);
            icon.SetActive(true);

            GameObject objCount = obj_Count;
            // The count text comes from nCount, which the int-count overloads set just before
            // calling here. With showZero the label always shows; otherwise it shows only above 0.
            // For example, SetData(id, 0) hides the label, while SetDataShowZero(id, 0) shows "0".
            objCount.GetComponent<UILabel>().text = nCount.ToString();
            if (showZero)
            {
                objCount.gameObject.SetActive(true);
            }
            else
            {
                objCount.gameObject.SetActive(nCount > 0);
            }

            obj_Quality.GetComponent<UISprite>().spriteName = SpriteUtil.GetGoodsQuality(cfg.quality);
            obj_Name.GetComponent<UILabel>().text = cfg.name;
            // Both badges are set on every call (SuiPian from IsShowDebris, HunYu for a
            // SoulStoneCfg), so a reused icon never keeps a stale badge.
            transform.Find("SuiPian").gameObject.SetActive(IsShowDebris(id));
            transform.Find("HunYu").gameObject.SetActive(cfg is SoulStoneCfg);
            if (bPressShowTip)
            {
                // A tip is added on every call while the flag is set, keyed by the id as text.
                UIItemTipsMgr.instance.AddItemTip(gameObject, new ItemTipsData(id.ToString()));
            }

            GameObjectExtension.FastVisible(firstDropMark, isFirstDrop);
        }
    }

    public void SetData(string itemTemplateId, bool showZero)
    {
        int id = 0;
        if (int.TryParse(itemTemplateId, out id))
        {
            SetData(id, showZero,false);
        }
        else
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "Invalid item template id: {0}", itemTemplateId);
        }
    }

    /// <summary>
    /// 是否显示碎片角标
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool IsShowDebris(int id)
    {
        // Unknown ids give false. A MagicCfg decides by magicType alone; every other config falls
        // through to the item-type lookup, where only SPRITE_PIECE counts.
        BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(id);
        bool isShow = false;
        if (cfg != null)
        {
            if (cfg is MagicCfg)//是否是神兵
            {
                MagicCfg magicCfg = (MagicCfg)cfg;
                if (magicCfg.magicType == 1)//神兵碎片
                {
                    isShow = true;
                }
            }
            else
            {
                ItemBag.EItemTypeDef itemType = ItemCfgHelper.GetItemTypeById(id);
                if (itemType == ItemBag.EItemTypeDef.SPRITE_PIECE)
                {
                    isShow = true;
                }
            }
        }
        return isShow;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="nSlotId"> 格子服务器ID</param>
    /// <param name="cfgId"> 物品ID</param>
    /// <param name="count"> 物品数量</param>
    public void SetData(string nSlotId, int cfgId,int count)
    {
        // SlotId is only stored for callers to read back; rendering uses cfgId and count.
        SlotId = nSlotId;
        SetData(cfgId,count);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="id"> 物品配置id</param>
    /// <param name="count"> 数量</param>
    /// <param name="isFirstMarkShow"> 是否显示首通掉落角标</param>
    public void SetData(int id, int count,bool isFirstMarkShow = false)
    {
        // nCount must be set before the call below, which reads it for the count label.
        nCount = count;
        SetData(id, false, isFirstMarkShow);
    }

    /// <summary>
    /// 设置默认显示
    /// </summary>
    /// <param name="blnDefault"></param>
    private void SetDefault(bool blnDefault)
    {
        // true gives the empty-slot look, with every content child hidden and the optional Default
        // child shown; false reverses it.
        obj_Quality.SetActive(!blnDefault);
        obj_Icon.SetActive(!blnDefault);
        obj_Reduce.SetActive(!blnDefault);
        obj_Name.SetActive(!blnDefault);
        obj_Count.SetActive(!blnDefault);
        if (obj_Default != null)
        {
            obj_Default.gameObject.SetActive(blnDefault);
        }
    }
    public void SetDataShowZero(int id, int count)
    {
        nCount = count;
        SetData(id, true);
    }

    /// <summary>
    /// 道具点击回调
    /// </summary>
    /// <param name="go"></param>
    private void OnItemClick(GameObject go)
    {
        // stateObj is set only by Init and SetSelectedState, so a click flips it when a selection
        // style was chosen and does nothing otherwise. The caller's delegate runs after the
        // toggle.
        if (stateObj != null)
        {
            //设置选中状态
            stateObj.SetActive(!stateObj.active);
        }
        if (ItemOnClick != null)
        {
            ItemOnClick();
        }
    }

    private void OnCutClick(GameObject go)
    {
        if (CutOnClick != null)
        {
            CutOnClick();
        }
    }

    private void OnItemPress(GameObject go, bool isPress)
    {
        // Press callbacks arrive on both press and release, and each one flips the selection
        // object.
        if (stateObj != null)
        {
            //设置选中状态
            stateObj.SetActive(!stateObj.active);
        }
        if (ItemOnPress != null)
        {
            ItemOnPress(go, isPress);
        }
    }

    private void OnCutPress(GameObject go, bool isPress)
    {
        if (CutOnPress != null)
        {
            // Passes the icon's root object, not the Reduce/Reduce object that raised the event.
            CutOnPress(this.gameObject, isPress);
        }
    }

    /// <summary>
    /// 进入初始化时设置状态补丁
    /// </summary>
    public void SetSelectedState(GoodSelectState selectState)
    {
        // Hides the previous highlight first, so at most one of Select1 and Select2 is visible.
        // None, or any other value, leaves stateObj null. The SelectedState field is not written
        // here.
        if (stateObj != null)
        {
            stateObj.SetActive(false);
        }
        GameObject obj = null;
        switch (selectState)
        {
            case GoodSelectState.Green_TickOff:
                obj = this.gameObject.transform.Find("Select1").gameObject;
                break;
            case GoodSelectState.Yellow_Frame:
                obj = this.gameObject.transform.Find("Select2").gameObject;
                break;
        }
        stateObj = obj;
        if (stateObj != null)
        {
            //设置选中状态
            stateObj.SetActive(true);
        }
    }
    private GameObject GetSelectedObj()
    {
        GameObject obj = null;
        // Same mapping as SetSelectedState, but read from the SelectedState field.
        switch (SelectedState)
        {
            case GoodSelectState.Green_TickOff:
                obj = this.gameObject.transform.Find("Select1").gameObject;
                break;
            case GoodSelectState.Yellow_Frame:
                obj = this.gameObject.transform.Find("Select2").gameObject;
                break;
        }
        return obj;
    }

    #endregion

    /// <summary>
    /// 获取/设置名字显示
    /// </summary>
    public bool NameActive
    {
        set
        {
            // Write-only; no getter reads the name's visibility back.
            obj_Name.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// 商店名字
    /// </summary>
    public string NameTxt
    {
        get
        {
            return this.obj_Name.GetComponent<UILabel>().text;
        }
        set
        {
            this.obj_Name.GetComponent<UILabel>().text = value;
        }
    }

    public void SetCount(string count)
    {
        // Shows free text on the label, bypassing nCount and the showZero rule; nCount keeps its
        // old value.
        obj_Count.SetActive(true);
        obj_Count.GetComponent<UILabel>().text = count;
    }

    /// <summary>
    /// 获取/设置移除按钮显示
    /// </summary>
    public bool CutActive
    {
        set
        {
            // Toggles the whole Reduce group, which holds the Reduce/Reduce child that BindEvent
            // listens on.
            obj_Reduce.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// hot图标
    /// </summary>
    public bool HotActive
    {
        set
        {
            this.transform.Find("Hot").gameObject.SetActive(value);
        }
    }

    public void PlayEffect1()
    {
        // Turning the effect off and on restarts it if it is still playing. Invoke hides it after
        // 1 second, and a second call within that second schedules another hide without cancelling
        // the first.
        this.transform.Find("Fx_effect1").gameObject.SetActive(false);
        this.transform.Find("Fx_effect1").gameObject.SetActive(true);
        Invoke("CloseEffect1", 1);
    }

    void CloseEffect1()
    {
        this.transform.Find("Fx_effect1").gameObject.SetActive(false);
    }

    public void SetScale(float scale)
    {
        this.transform.localScale = new Vector3(scale, scale, scale);
    }

    public void ShowLightEffect()
    {
        // Shown for 1 second through Invoke by method name, so renaming CloseLightEffect stops the
        // timer without a compile error.
        this.transform.Find("fx_ui_saoguang").gameObject.SetActive(true);
        Invoke("CloseLightEffect", 1);
    }

    public void PlayEffectZuo()
    {
        // Both effects are looked up on every call, and nothing plays unless both exist; only the
        // left one is restarted.
        effZuo = this.gameObject.FindCom("Soul_effect_zuo");
        effYou = this.gameObject.FindCom("Soul_effect_you");
        if (effZuo != null && effYou != null)
        {
            effZuo.SetActive(false);
            effZuo.SetActive(true);
        }
    }

    public void PlayEffectYou()
    {
        effZuo = this.gameObject.FindCom("Soul_effect_zuo");
        effYou = this.gameObject.FindCom("Soul_effect_you");
        if (effZuo != null && effYou != null)
        {
            // Mirrors PlayEffectZuo but restarts only the right effect.
            effYou.SetActive(false);
            effYou.SetActive(true);
        }
    }

    public void EndEffect()
    {
    }

    public void CloseLightEffect()
    {
        this.transform.Find("fx_ui_saoguang").gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Hides both side effects whenever the icon is disabled, so they are not left visible on
        // the next enable.
        effZuo = this.gameObject.FindCom("Soul_effect_zuo");
        effYou = this.gameObject.FindCom("Soul_effect_you");
        if (effZuo != null && effYou != null)
        {
            effZuo.SetActive(false);
            effYou.SetActive(false);
        }
    }
}
