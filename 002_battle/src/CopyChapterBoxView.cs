/*
 * Shows a popup of star-reward chests for one world map: it picks one of three chest layouts by
 * the number of star thresholds the map has, sets each chest's sprite and effect from its gift
 * state, fills a star progress slider, and writes the next threshold into a label. Callers open it
 * through show, whose callback is expected to call UpdateView with the data. UpdateView hides
 * every layout under the box root, shows and fills the matching one, then sets the label. Closing
 * the view refreshes the chapter selection state in MainCopyLogic.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class CopyChapterBoxView : UIBaseView
{
    /// <summary>
    /// Indexed by threshold count minus one, so a map with 2 thresholds loads the second path.
    /// </summary>
    private string[] paths = { "Assets/UIPrefab/MainCity/Copy/Part/PART_MapGift_1.prefab", "Assets/UIPrefab/MainCity/Copy/Part/PART_MapGift_2.prefab", "Assets/UIPrefab/MainCity/Copy/Part/PART_MapGift_3.prefab" };
    
    /// <summary>
    /// Run on every OnShowView once set through SetOnViewShowEvent; show does not use it.
    /// </summary>
    private Action<CopyChapterBoxView> onShowViewAction;
    private UILabel nextRewardStar;
    private GameObject boxRoot;
    private UISlider starSlider;
    private GameObject closeBtn;
    private List<GameObject> boxes = new List<GameObject>();

    public CopyChapterBoxView()
    {
    }

    public static void show(Action<CopyChapterBoxView> viewShowEvent)
    {
        // The callback given to ShowView runs when the view is shown, and the view is also passed
        // to it right away if GetView already returns one.
        UIManager.Instance.ShowView<CopyChapterBoxView>(ViewID.UI_CopyRewardBox, (baseView)=>{viewShowEvent(baseView as CopyChapterBoxView);});
        CopyChapterBoxView view = uiManager.GetView(ViewID.UI_CopyRewardBox) as CopyChapterBoxView;
        if(view)
        {
            viewShowEvent(view);
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        // 非NGUI界面的碰撞，使用此属性，点击将关闭界面
        ColliderMode = UIViewColliderMode.WithBg;
        // Tapping the background closes this view by its own ID.
        ColliderEvent = () => {
            uiManager.CloseView(base.ID);
        };
    }
    
    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // Runs after the base hide so the chapter selection reflects any chest claimed here.
        MainCopyLogic.UpdateChapterSelectSate();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        nextRewardStar = base.gameObject.FindThenScript<UILabel>("offset/content/next");
        boxRoot = base.gameObject.FindCom("offset/content/mapgift");
        closeBtn = base.gameObject.FindCom("offset/BtnClose");
        closeBtn.GetEvtListener(null).onClick = (a)=>{UIManager.Instance.CloseView(ViewID.UI_CopyRewardBox);};
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        if(onShowViewAction != null)
        {
            onShowViewAction(this);
        }
    }

    public void SetOnViewShowEvent(Action<CopyChapterBoxView> action)
    {
        onShowViewAction = action;
    }

    public void UpdateView(CopyChapterBoxViewData data)
    {
        // Layouts stay cached as children of boxRoot, so all are hidden first and only the one
        // matching this map is shown again.
        ResetBox();
        ShowBoxState(data);
        SetNextRewardStar(data);
    }

    private void ShowBoxState(CopyChapterBoxViewData data)
    {
        boxes.Clear();
        GameObject box = AddPrefabToBoxRoot(data.CurMap.rewardStarList.Count);
        box.SetActive(true);
        starSlider = box.transform.FindThenScript<UISlider>("ExpProgress");
        // Buttons are named Button1 to Button3, and the loop stops at whichever is smaller: 3 or
        // the threshold count.
        for(int i = 1;i<=3 && i <= data.CurMap.rewardStarList.Count;i++)
        {
            string addressName = "Button"+i;
            GameObject btn = box.FindCom(addressName);
            if(null != btn)
            {
                int state = CopyDataMgr.Instance.GetStateGift(data.CurMap,i);
                // Each button position is bound to its own handler on CopyChapterBoxLogic,
                // whatever the threshold values are.
                if(i == 1)UIEventListener.Get(btn).onClick = (a)=>{CopyChapterBoxLogic.Instance().OnClickBtnFirst();};
                else if(i == 2) UIEventListener.Get(btn).onClick = (a)=>{CopyChapterBoxLogic.Instance().OnClickBtnSecond();};
                else if(i == 3) UIEventListener.Get(btn).onClick = (a)=>{CopyChapterBoxLogic.Instance().OnClickBtnThird();};
                int starNum = data.CurMap.rewardStarList[i-1];
                SetBoxState(btn, state, i, starNum);
                // The slider is set only at the last threshold, so it shows total stars over the
                // highest threshold, e.g. 12 stars of 30 gives 0.4.
                if(i == data.CurMap.rewardStarList.Count)
                {
                    starSlider.value = (float)CopyDataMgr.Instance.GetCountStar(data.CurMap) / (float)starNum;
                }
            }
        }
    }

    /// <summary>
    /// State 2 uses the even sprite index*2; any other state uses the odd sprite index*2-1, and
    /// state 0 also turns on the chest effect. For index 2 that gives ect_BaoXiang_04 or
    /// ect_BaoXiang_03.
    /// </summary>
    private void SetBoxState(GameObject btn,int state, int index, int starNum)
    {
        btn.FindCom("fx_baoxiang").SetActive(false);
        string box = "ect_BaoXiang_0{0}";
        if(state == 2)
        {
            box = string.Format(box, index*2);
        }
        else
        {
            if(state == 0)
            {
                btn.FindCom("fx_baoxiang").SetActive(true);
            }
            box = string.Format(box, index*2-1);
        }

        UIButton uiButton = btn.GetComponent<UIButton>();
        uiButton.normalSprite = box;
        btn.transform.FindThenScript<UISprite>("Background").spriteName = box;

        btn.transform.FindThenScript<UILabel>("PART_BoxStar/StarNum").text = starNum.ToString();
    }

    /// <summary>
    /// Returns the layout child named PART_MapGift_N if it already exists; otherwise it loads and
    /// adds it once, so later opens reuse it. A count over 3 logs an error and returns null.
    /// </summary>
    private GameObject AddPrefabToBoxRoot(int starListCount)
    {
        if(starListCount > 3)
        {
            GameDebug.LogError("Length error..");
            return null;
        }

        string prefabName = string.Format("PART_MapGift_{0}", starListCount);

        GameObject obj = boxRoot.FindCom(prefabName);
        if(null == obj)
        {
            GameObject uiTemplate = assetManager.LoadRes(paths[starListCount - 1], typeof(GameObject), false) as GameObject;
            obj = GameFramework.UIUtility.AddChildToTarget(boxRoot, uiTemplate);
            obj.name = prefabName;
        }
        return obj;
    }

    private void ResetBox()
    {
        // Hides every child of boxRoot, including layouts for other threshold counts.
        ICollection<GameObject> collections = boxRoot.GetAllChild();
        if(null != collections)
        {
            foreach (var item in collections)
            {
                if(null != item)
                {
                    item.SetActive(false);
                }            
            }
        }
    }

    /// <summary>
    /// With thresholds [10, 20, 30] and 15 stars the label reads 20/30. At exactly 30 stars it
    /// shows config text 424. If the count is above every threshold without matching the last one,
    /// no branch writes the label, so it keeps its old text.
    /// </summary>
    private void SetNextRewardStar(CopyChapterBoxViewData data)
    {
        int lastStarNum = data.CurMap.rewardStarList[data.CurMap.rewardStarList.Count - 1];
        int count = CopyDataMgr.Instance.GetCountStar(data.CurMap);
        if(count == lastStarNum)
        {
            nextRewardStar.text = CodeChineseHelper.instance.GetCfg("424").Text;
            return;
        }
        foreach(int starNum in data.CurMap.rewardStarList)
        {
            if(count < starNum)
            {
                nextRewardStar.text = starNum+"/"+lastStarNum;
                return;
            }
        }
    }
}
