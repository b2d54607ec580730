/*
 * A popup that reveals unlock entries one after another. OnShowView clears old items, loads the
 * config list for the main role's level and schedules PlayTween to run after 0.4 seconds, keeping
 * the task handle in cancel. PlayTween builds one hidden item per entry and reveals the first.
 * When an item's tween finishes, its OnFinish calls PlayFinish, which reveals the next item.
 * Hiding plays every item's tween backward, and cancel goes through DoOnceNull on show, after each
 * reveal, on hide and on destroy.
 */
using UnityEngine;

using GameFramework;
using System.Collections.Generic;
using System;

public class UIOpenLevelUnlockView : UIBaseView
{
    private List<CONFIG_openLevelLimit.openLevelUnlock> list;
    private List<UIOpenLevelUnlockItem> itemList = new List<UIOpenLevelUnlockItem>();
    private GameObject itemContent;

    private Action cancel;
    /// <summary>
    /// Index of the next hidden item to reveal. PlayFinish advances it, and reaching itemList.Count
    /// ends the chain.
    /// </summary>
    private int index;

    private static Action fpp;
    
    public UIOpenLevelUnlockView()
	{

	}

    public static UIOpenLevelUnlockView Show()
    {
		return UIManager.Instance.CreateViewToPopupList<UIOpenLevelUnlockView>(ViewID.UIOpenLevelUnlock);
	}
    
	protected override void InitViewProperty()
    {
		base.InitViewProperty();

		this.SetTipsProperty();
        this.LevelPriority = GameUtil.GetViewLevelPriority(ViewID.UIOpenLevelUnlock);
    }
    
	protected override void OnBindViewElements()
    {
        itemContent = transform.Find("itemContent").gameObject;
	}
    
	protected override void OnShowView()
    {
		base.OnShowView();
        itemList.Clear();
        GameUtil.DeleteAllChild(itemContent.transform);
        int level = NSGameData.GameData.MainRole.Level;
        list = OpenLevelUnlockCfgHelper.GetCfgList(level);
        cancel = cancel.DoOnceNull();
        cancel += MultiTasks.AsynUITask.Run(0.4f, PlayTween);
        // The mask is shown with -1 right away, then shown again with 2 from a later UI task.
        GuideView.GuidanceView.ShowAsMask(-1f);
        MultiTasks.AsynUITask.Run(() =>
        {
            GuideView.GuidanceView.ShowAsMask(2);
        });
	}
    
    private void PlayTween()
    {
        string path = "Assets/UIPrefab/MainCity/LevelOpen/PART_OpenLevelUnlock.prefab";
        // Items are created inactive and chained through PlayFinish, so they appear in list order.
        // For three entries, item 0 is revealed here and items 1 and 2 follow as tweens finish.
        // The call made at index 3 returns without doing anything.
        for (int i = 0; i < list.Count; i++)
        {
            GameObject itemGo = UIPoolManager.Instance.GetUIPrefab( path, ViewID.UIOpenLevelUnlock);
            UIUtility.AddChildToTarget(itemContent, itemGo);
            UIOpenLevelUnlockItem item = new UIOpenLevelUnlockItem(itemGo);
            item.OnFinish = PlayFinish;
            item.SetData(list[i]);
            item.SetActive(false);
            itemList.Add(item);
        }
        itemContent.GetComponent<UIGrid>().repositionNow=true;
        index = 0;
        PlayFinish();
    }
    private void PlayFinish()
    {
        if (index == itemList.Count)
        {
            return;
        }
        itemContent.GetComponent<UIGrid>().repositionNow = true;
        var item=itemList[index];
        item.SetActive(true);
        index++;
        cancel = cancel.DoOnceNull();
    }
    protected override void ViewWillDestroy()
    {
        cancel = cancel.DoOnceNull();
        base.ViewWillDestroy();
    }
    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        // Every created item is reversed here, including items not yet revealed.
        for (int i = 0; i < itemList.Count; i++)
        {
            var item = itemList[i];
            item.Hide();
        }
        cancel = cancel.DoOnceNull();
    }
}
