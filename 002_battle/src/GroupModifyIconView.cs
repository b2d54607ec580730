/*
 * Icon picker. For each GroupIconCfg it fills a cell with the icon texture; clicking a cell sends
 * the config Id as a string on iconClickEvt. The close button's stream is exposed both as
 * OncloseBtnClick and, adhered, as OnClose. BaseView calls these overrides in its own order: bind
 * and init first, then the Late variants, then UpdateDataAndUI, then the clear methods. Icon cells
 * are cached by index and reused across updates, and destroyed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FRP;
using GameFramework;


/// <summary>
/// 创建工会 -  选择头像
/// </summary>
public sealed class GroupModifyIconView 
    : BaseView<GroupModifyIconView, IGroupModifyIconView, GroupCreationViewData>
    , FRP.ICloseableView
    , IGroupModifyIconView
{
    const string gridStr = "offset/Scroll View/Grid";

    //Stream
    private EventStream<string> iconClickEvt;

    //UIElements
    private UIGrid grid;
    /// <summary>
    /// Prefab path for one icon cell, fetched through UIPoolManager.
    /// </summary>
    private string iconGo = "Assets/UIPrefab/MainCity/GuildSystem/Part_GuildIcon.prefab";
    /// <summary>
    /// Holds cells by config index. It only grows, until OnDestroy empties it.
    /// </summary>
    private List<GameObject> iconGOCache = new List<GameObject>();

    #region basic operattion

    /// <summary>
    /// Returns a fixed ID rather than the static ViewID that InitViewID sets.
    /// </summary>
    public static ViewID GetViewID { get { return ViewID.GuildModifyIcon; } }

    #endregion

    protected override void LateBindElements() {
        base.LateBindElements();
    }

    protected override void LateInitReactiveEvents() {
        base.LateInitReactiveEvents();

        iconClickEvt = EventStream<string>.Create(1, null, null);
        // OnClose is built from closeBtnEvt, so it must come after InitReactiveEvents has bound
        // the close button.
        dip = _CloseEvt = closeBtnEvt.AdhereStream();
    }

    protected override void LateClearReactiveEvents() {
        iconClickEvt.CloseOnceNull();
    }

    protected override void UpdateDataAndUI(GroupCreationViewData data) {
        // data is only null-checked. The icons come entirely from config.
        if (grid == null || data == null) {
            return;
        }
        List<GroupIconCfg> iconCfgList = ICfgHelper<GroupIconCfgHelper, GroupIconCfg>.instance.GetAllCfg();
        GameObject iconObj = null;
        for (int i = 0; i < iconCfgList.Count; i++) {
            GroupIconCfg aCfg = iconCfgList[i];
            // The loop counts up from 0, so a missing index always equals the cache count, and a
            // new cell is appended at that position.
            iconObj = GetIconGOFromCache(i);
            iconObj.FindCom("Icon").GetComponent<UITexture>().mainTexture = LoadGroupIcon(aCfg.PathDir, aCfg.PathName);
            // onClick is reassigned on each update, so handlers do not pile up. aCfg is declared
            // inside the loop, so each closure keeps its own config.
            iconObj.GetEvtListener().onClick = delegate(GameObject a) {
                iconClickEvt.FireNonNull(aCfg.Id.ToString());
            };
        }

        // Layout runs after every cell is filled, so newly added cells are placed too.
        grid.Reposition();
    }

    private GameObject GetIconGOFromCache(int index) {
        if (index >= iconGOCache.Count) {
            GameObject iconGO = grid.gameObject.AddChildToTarget(UIPoolManager.Instance.GetUIPrefab(iconGo, ViewID));
            iconGOCache.Add(iconGO);
            return iconGO;
        } else {
            return iconGOCache[index];
        }
    }

    private Texture LoadGroupIcon(string pathDir, string pathName) {
        // The directory and file name are joined with no separator added.
        return AssetManager.Instance.LoadRes(pathDir + pathName, typeof(Texture2D)) as Texture2D;
    }

    public IEventStream<string> IconClicked {
        get { return iconClickEvt; }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
    }

    protected override void OnDestroy() {
        base.OnDestroy();

        for (int i = 0; i < iconGOCache.Count; i++) {
            // Cached cells are destroyed, not returned to the pool.
            UnityEngine.GameObject.Destroy(iconGOCache[i]);
        }
        iconGOCache.Clear();
    }

    #region ElementsSetSection

    public static void InitViewID() {
        ViewID = ViewID.GuildModifyIcon;
    }

    protected override void BindElements() {
        GameObject go = this.gameObject;

        grid = go.FindThenScript<UIGrid>(gridStr);
    }
    #endregion

    #region ElementsSetSection

    protected override void ClearReactiveEvents() {
        closeBtnEvt = closeBtnEvt.CloseOnceNull();
    }

    protected override void InitReactiveEvents() {
        GameObject go = this.gameObject;
        
        closeBtnEvt = go.BindClickEvt("offset/BtnClose");
    }

    EventStreamPower<object> _CloseEvt;
    public IEventStream<object> OnClose {
        get { return _CloseEvt; }
    }

    EventStreamPower<UIButton>closeBtnEvt;
    public IEventStream<UIButton> OncloseBtnClick {
        get { return closeBtnEvt; }
    }
    #endregion
}
