/*
 * Shows the reward popup: a left column of toggles, one per reward type, and a scrolling grid of
 * reward entries for the selected type. Data comes from the function given to SetViewData, and
 * toggle changes go out through the action given to SetToggleChangeAction, so both must be set
 * before UpdateView runs. UpdateView refills the grid on every call but builds the toggles only
 * once. Entries and toggles are loaded from UI prefabs when first needed, then kept in lists and
 * hidden or re-shown for reuse.
 */
using System;
using UnityEngine;
using GameFramework;
using System.Collections.Generic;

public class GCompRewardView : UIBaseView
{
  UIButton btnClose;
  UIGrid grid;
  UITable tableLeft;
  UIScrollView scrollReward;
  /// <summary>
  /// Set by the first InitLeft; after that, UpdateView leaves the toggles and their on states
  /// untouched.
  /// </summary>
  private bool hasInitLeft;

  List<GameObject> rewardItemList = new List<GameObject>();
  List<GameObject> rewardLeftList = new List<GameObject>();
  Func<GCompRewardViewData> GetViewData;
  Action<GCompRewardType, bool> ToggleChange;

  public static new void ShowView(UIActiveEvent activeEvent)
  {
    uiManager.ShowView<GCompRewardView>(ViewID.GCompReward, activeEvent);
    // Runs the callback with the view whenever the manager can return it as a GCompRewardView.
    if (uiManager.GetView(ViewID.GCompReward) is GCompRewardView view)
    {
      activeEvent(view);
    }
  }

  public void UpdateView()
  {
    var viewData = GetViewData();
    InitReward(viewData);
    InitLeft(viewData);
  }

  void InitLeft(GCompRewardViewData viewData)
  {
    if (hasInitLeft)
    {
      return;
    }
    List<GCompRewardType> rewardTypeList = viewData.GetRewardTypeList();
    for (int i = 0; i < rewardTypeList.Count; i++)
    {
      var rewardType = rewardTypeList[i];
      GameObject gameObject = GetRewardLeftFromCache(i);
      var rewardToggle = gameObject.GetComponent<UIToggle>();
      rewardToggle.value = viewData.RewardType == rewardType;
      UILabel labelName = gameObject.FindCom("Label").GetComponent<UILabel>();
      labelName.text = GCompUtil.GetTitleByRewardType(rewardType);
      // Each closure captures its own rewardType and toggle, so a change reports that row's type
      // with the toggle's new value.
      EventDelegate.Set(rewardToggle.onChange, () =>
      {
        ToggleChange(rewardType, rewardToggle.value);
      });
    }
    tableLeft.repositionNow = true;
    hasInitLeft = true;
  }

  void InitReward(GCompRewardViewData viewData)
  {
    // Hide all cached entries first; only the first itemList.Count are re-shown, so extras from a
    // longer earlier list stay hidden.
    for (int i = 0; i < rewardItemList.Count; i++)
    {
      rewardItemList[i].SetActive(false);
    }
    List<IGCompRewardItem> itemList = viewData.GetRewardItem();
    for(int i = 0; i < itemList.Count; i++)
    {
      var rewardItem = GetRewardItemFromCache(i).GetComponent<GCompRewardItem>();
      rewardItem.UpdateView(itemList[i]);
    }
    grid.repositionNow = true;

    scrollReward.ResetPosition();
  }

  GameObject GetRewardItemFromCache(int index)
  {
    GameObject gameObject = null;
    // With 3 cached entries, index 3 loads a new prefab under the grid, adds and initialises a
    // GCompRewardItem and appends it, so index and list position match only when called in order
    // from 0.
    if (index >= rewardItemList.Count)
    {
      gameObject = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/GroupCompetition/Part_GCRewardItem.prefab", ViewID.GCompReward);
      UIUtility.AddChildToTarget(grid.gameObject, gameObject);
      var rewardItem = gameObject.AddComponent<GCompRewardItem>();
      rewardItem.Init();
      rewardItemList.Add(gameObject);
    }
    else
    {
      gameObject = rewardItemList[index];
      gameObject.SetActive(true);
    }
    return gameObject;
  }

  GameObject GetRewardLeftFromCache(int index)
  {
    GameObject gameObject = null;
    if (index >= rewardLeftList.Count)
    {
      gameObject = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/GroupCompetition/Part_RewardLeft.prefab", ViewID.GCompReward);
      UIUtility.AddChildToTarget(tableLeft.gameObject, gameObject);
      rewardLeftList.Add(gameObject);
    }
    else
    {
      gameObject = rewardLeftList[index];
      gameObject.SetActive(true);
    }
    return gameObject;
  }

  protected override void InitViewProperty()
  {
    base.InitViewProperty();
    SetNormalViewProperty();
  }

  protected override void OnBindViewElements()
  {
    base.OnBindViewElements();
    btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
    grid = gameObject.FindCom("offset/Scroll View/Grid").GetComponent<UIGrid>();
    tableLeft = gameObject.FindCom("offset/LeftButtonList").GetComponent<UITable>();
    scrollReward = gameObject.FindCom("offset/Scroll View").GetComponent<UIScrollView>();
  }

  public void BtnCloseClick()
  {
    UIUtility.SetButtonEventDelegate(btnClose, () =>
    {
      uiManager.CloseView(ID);
    });
  }

  public void SetViewData(Func<GCompRewardViewData> aFunc)
  {
    this.GetViewData = aFunc;
  }

  public void SetToggleChangeAction(Action<GCompRewardType, bool> anAction)
  {
    this.ToggleChange = anAction;
  }
}
