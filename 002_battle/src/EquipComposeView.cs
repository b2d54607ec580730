/*
 * MonoBehaviour for the compose panel. It builds a compose part and a gain part under its offset
 * nodes, shows a breadcrumb row of PartComposeItem icons in a UIGrid, and switches between the two
 * parts depending on whether the current id has a compose recipe. EquipComposeLogic sets the click
 * callbacks and the subscribe action, then calls BindEvents before AddPathItem, since BindEvents
 * clears the grid and the pathItems list. pathItems is kept in the same order as the grid's
 * children, so an index in one addresses the other. Grid repositioning is deferred to Update
 * through the updateItemGrid flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIEventSystem;

public class EquipComposeView : MonoBehaviour
{
    private UIGrid pathItemList;
    List<PartComposeItem> pathItems = new List<PartComposeItem>();
    private UILabel composeBtnTxt;
    private PartEquipCompose compose;
    private PartEquipGain gain;
    private TweenPosition tween;
    public EventDelegate.Callback composeOnClick;
    public PartComposeItem.ItemOnClick pathItemOnClick;
    public PartComposeItem.ItemOnClick mateOnClick;
    private Action subscriber;
    private Action subscribeAction;
    private bool updateItemGrid = false;

    void Awake()
    {
        pathItemList = transform.Find("offset/Scroll View/Grid").gameObject.GetComponent<UIGrid>();

        GameObject composeObj = GameFramework.UIUtility.AddChildToTarget(transform.Find("offset/Compose").gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(PartEquipCompose.prefab, ViewID.EquipCompose));

        compose = composeObj.AddComponent<PartEquipCompose>();


        GameObject gainObj = GameFramework.UIUtility.AddChildToTarget(transform.Find("offset/Gain").gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(PartEquipGain.prefab, ViewID.EquipCompose));

        gain = new PartEquipGain(gainObj.transform, PartEquipGain.PartType.Compose);

        tween = GetComponent<TweenPosition>();
    }

    public void SortMinPanel(GameFramework.UIBaseView parent) //根据父类强制调整深度
    {
        GameFramework.UIManager.Instance.AdjustChildViewDepth(parent, gain.gameObject);
    }

    public void BindEvents()
    {
        EventDelegate.Set(transform.Find("offset/BtnCompose").GetComponent<UIButton>().onClick, composeOnClick);
        compose.mateOnClick = mateOnClick;

        compose.ActionComplete = ActionComplete;


        // Removes icons from an earlier binding so the list rebuilt by AddPathItem starts empty.
        GameUtil.DeleteAllChild(pathItemList.transform);

        Vector3 pos = new Vector3(190, -37);
        transform.localPosition = pos;
        pathItems.Clear();
    }

    public void PlayAction()
    {
        var ids = compose.needComposeIds;
        // Adds path icons for needComposeIds from the second-to-last entry back to the first, then
        // selects ids[0], so the list must be non-empty. When the compose animation ends,
        // MateEffectFinish pops the path through RefreshComposeList.
        for (int i = ids.Count - 2; i >= 0; i--)
        {
            PartComposeItem go = AddPathObjItem(ids[i]);
            pathItems.Add(go);
        }
        PathItemSelected(ids[0]);
        compose.PlayAction(MateEffectFinish);
        updateItemGrid = true;
    }
    void MateEffectFinish()
    {
        EquipComposeLogic.RefreshComposeList();
    }
    public void AddPathItem(List<int> ids)
    {
        if (ids.Count <= 0) {
            return;
        }
        // Every id but the last becomes a plain icon; the last goes through AddPathItem(int), so
        // it also fills the compose or gain part and is selected.
        for (int i = 0; i < ids.Count-1; i++) {
            PartComposeItem go = AddPathObjItem(ids[i]);
            pathItems.Add(go);
        }

        int curId = ids[ids.Count - 1];
        AddPathItem(curId);

        updateItemGrid = true;
    }

    public void AddPathItem(int curId)
    {
        PartComposeItem go = AddPathObjItem(curId);
        setPart(curId);
        pathItems.Add(go);
        PathItemSelected(curId);
    }

    public void CutPathItem(int curId)
    {
        setPart(curId);
        CutPathObjItem(curId);
        PathItemSelected(curId);
    }

    private void CutPathObjItem(int curId)
    {
        // Destroys the icons after the one with curId, walking from the end so RemoveAt keeps
        // earlier indices valid. For example, ids [10, 20, 30] cut to 20 gives index 1 and removes
        // only index 2. Relies on grid child i matching pathItems[i].
        int index = pathItems.FindIndex(s => s.id == curId);

        for (int i = pathItems.Count - 1; i > index; i--)
        {
            GameObject obj = pathItemList.GetChild(i).gameObject;
            GameObject.Destroy(obj);
            pathItems.RemoveAt(i);
        }

        updateItemGrid = true;
    }

    private void setPart(int curId)
    {
        // Without a recipe, the gain part is filled for the item and the button shows the back
        // text. With a recipe, the compose part gets the recipe ids, and the one-key text is used
        // when there is more than one id.
        ComposeCfg cfg = ItemCfgHelper.instance.GetComposeCfg(curId);
        if (cfg == null) {
            compose.gameObject.SetActive(false);
            gain.gameObject.SetActive(true);
            gain.SetData(curId);

            TxtShow(true, true);
            return;
        }
        gain.gameObject.SetActive(false);
        compose.gameObject.SetActive(true);
        List<int> ids = ComposeMgr.instance.GetComposeIds(curId);
        compose.SetData(curId, ids);

        TxtShow(ids.Count>1);
    }


    private void TxtShow(bool onekey,bool back=false) {
        // Picks text 887 when onekey is true and 679 otherwise; back overrides either one with
        // 888.
        var lb = transform.Find("offset/BtnCompose/Label").GetComponent<UILabel>();
        lb.text = !onekey ? CodeChineseHelper.instance.GetCfg("679").Text : CodeChineseHelper.instance.GetCfg("887").Text;
        lb.text=!back?lb.text:CodeChineseHelper.instance.GetCfg("888").Text;
    }

    public int cost
    {
        get { return compose.cost;}
    }

    public bool MaskActive {
        set {
        }
    }

    private void ActionComplete(int index)
    {
        // An index past the end of needComposeIds ends the sequence; otherwise the path is cut
        // back to the id at that index.
        if (index >= compose.needComposeIds.Count)
        {
            MaskActive = false;
            return;
        }
        int curId = compose.needComposeIds[index];
        CutPathObjItem(curId);
    }

    private PartComposeItem AddPathObjItem(int curId)
    {
        GameObject obj = GameFramework.UIUtility.AddChildToTarget(pathItemList.gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(PartComposeItem.PathIcon, ViewID.EquipCompose));

        PartComposeItem item = new PartComposeItem(obj);
        item.OnClick = pathItemOnClick;
        item.SetPathItemData(curId);
        pathItemList.repositionNow = true;
        return item;
    }

    private void PathItemSelected(int curId) {
        for (int i = 0; i < pathItems.Count; i++) {
            pathItems[i].PathItemSelect = false;
        }
        PartComposeItem go = pathItems.Find(s => s.id == curId);
        if (go != null) {
            go.PathItemSelect = true;
        }
    }


    public void SetSubscribeAction(Action ac)
    {
        // Only stored here; the event handlers in OnEnable call it, so it must be set before
        // either event fires.
        subscribeAction = ac;
    }

    void OnEnable()
    {
        // Registers on enable and releases on disable, so updates only reach an active panel; both
        // handles are combined into one delegate.
        subscriber = UIEventMgr.Register(CopyLevelDetailsLogic.CopeLevelEvents.StageRemainCountUpdate.ToString(), (arg1, arg2) =>
        {
            subscribeAction();
        });

        subscriber += UserGameDataHolder.updatingData.NoCloseSubscribe(a =>
        {
            subscribeAction();
        });
    }

    void OnDisable()
    {
        // Passes the combined handle to DoOnceNull and keeps its result as the stored
        // subscription.
        subscriber = subscriber.DoOnceNull();
    }
    void NextFrameExecuteGrid()
    {
        if (null != pathItemList)
        {
            pathItemList.enabled = true;
            pathItemList.repositionNow = true;
        }
    }
    void Update()
    {
        // Collapses any number of layout changes in one frame into a single grid reposition.
        if (updateItemGrid)
        {
            NextFrameExecuteGrid();
            updateItemGrid = false;
        }
    }

}
