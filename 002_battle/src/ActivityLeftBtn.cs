/*
 * One entry button in the activity page's left list. InitComponent must run first to find the
 * child nodes; then UpdateInfo binds an IActivityItem, hooks the click, registers once for
 * red-point updates and refreshes the highlight and the red dot. Selection is shared through the
 * ActivitySelectEvent.Select UI event and ActivityMainLogic.Instance.CurActiId. A click raises the
 * event, and each enabled button listens and drops its highlight when another item is chosen.
 * Marking an activity as read sends a BROWSE request only while its red dot is visible.
 */
using UnityEngine;
using System.Collections.Generic;
using UIEventSystem;
using GameFramework;

/// <summary>
/// 左侧活动入口按钮
/// </summary>
public class ActivityLeftBtn : MonoBehaviour
{
    private GameObject btnBGSelected;

    private GameObject btnBGUnSelected;

    private UILabel actiName;

    private UISprite actiIcon;

    private GameObject hotPoint;

    private UISprite discountSprite;

    private IActivityItem itemMe;

    private System.Action eventActions;

    private bool hasRegisterRedPoint = false;

    private InterLayer.RedPointNode redPointNode;

    /// <summary>
    /// LightColor tints the title of the selected entry; NormalColor (white) is used for every
    /// other entry.
    /// </summary>
    Color LightColor = new Color(0.685f, 0.370f, 0.130f);
    Color NormalColor = new Color(1f, 1f, 1f);

    /// <summary>
    /// 初始化部分组件
    /// </summary>
    public void InitComponent()
    {
        // These lookups fill the fields that UpdateInfo and the flush methods use, so
        // InitComponent has to be called before UpdateInfo.
        btnBGSelected = gameObject.FindCom("bg_isselected");
		btnBGUnSelected = gameObject.FindCom("bg_unselected");
        actiName = gameObject.FindCom("Label").GetComponent<UILabel>();
        actiIcon = gameObject.FindCom("Sprite/ico").GetComponent<UISprite>();
        hotPoint = gameObject.FindCom("HotPoint");
        discountSprite = gameObject.FindCom("Discount").GetComponent<UISprite>();
        // The discount sprite is switched on here once; UpdateInfo supplies its sprite name from
        // Icon2.
        discountSprite.gameObject.SetActive(true);
    }

    private void OnEnable()
    {
        // The listener lives only while the button is enabled; the returned handle is collected in
        // eventActions so OnDisable can drop it.
        eventActions += UIEventMgr.Register(ActivitySelectEvent.Select.ToString(), AnActivitySelected);
    }

    private void OnDisable()
    {
        eventActions = eventActions.DoOnceNull();
    }

    private void OnDestroy()
    {
        itemMe = null;
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    /// <param name="item"></param>
    public void UpdateInfo(IActivityItem item)
    {
        itemMe = item;
        actiName.text = itemMe.Title;  
        // This tint is provisional; FlushBGStatus below sets the final color from the current
        // selection.
        actiName.color = LightColor; 
        actiIcon.spriteName = item.Icon;
        discountSprite.spriteName = item.Icon2;
        gameObject.GetComponent<UIButton>().SetButtonEventDelegate(OnBtnClick, true);
        // A list cell can be rebound many times, but RegisterRedPoint's guard keeps it to one
        // red-point registration per component.
        RegisterRedPoint();
        // redPointNode is set only by the red point callback. Until that callback fires,
        // FlushRedPointStatus leaves the red dot as it is.
        FlushRedPointStatus();
        FlushBGStatus();
        // Runs last so the red dot is already flushed when ActivityShowed checks whether it is
        // visible.
        ActivityShowedWhenDefaultShow();
    }

    /// <summary>
    /// 当前活动默认展示时，执行已读操作
    /// </summary>
    private void ActivityShowedWhenDefaultShow()
    {
        // OnBtnClick returns early for the current activity, so an entry that is current when
        // bound is marked read here instead.
        if (itemMe.CfgId.Equals(ActivityMainLogic.Instance.CurActiId))
        {
            ActivityShowed();
        }
    }

    /// <summary>
    /// 刷新背景状态
    /// </summary>
    private void FlushBGStatus()
    {
        bool isSelected = ActivityMainLogic.Instance.CurActiId == itemMe.CfgId;

        btnBGSelected.SetActive(isSelected);
        if (isSelected)
        {
            actiName.color = LightColor;
        }
        else
        {
            actiName.color = NormalColor;
        }

        btnBGUnSelected.SetActive(!isSelected);
    }

    private void RegisterRedPoint()
    {
        // The flag is never reset, so a later rebind to a different activity reuses the same
        // red-point callback.
        if (hasRegisterRedPoint)
        {
            return;
        }
        hasRegisterRedPoint = true;
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_ACTIVITY, gameObject, RedPointEvtRece);
    }

    public void OnBtnClick()
    {
        // Clicking the activity that is already current does nothing, so no duplicate select event
        // or read request is sent.
        if (itemMe.CfgId.Equals(ActivityMainLogic.Instance.CurActiId))
        {
            return;
        }
        ActivityShowed();
        actiName.color = LightColor;
        btnBGSelected.SetActive(true);
		btnBGUnSelected.SetActive(false);
        // Every enabled ActivityLeftBtn un-highlights itself in AnActivitySelected, and
        // ActivityMainView.OnActivitySelected stores the new CurActiId and swaps the content.
        UIEventMgr.Raise(ActivitySelectEvent.Select.ToString(), itemMe);
    }

    /// <summary>
    /// 点击该红点后，已读的操作
    /// </summary>
    private void ActivityShowed()
    {
        // A hidden dot means nothing is unread for this entry, so no request is sent.
        if (!hotPoint.activeInHierarchy)
        {
            return;
        }
        RedPointService.RedPointServiceRequest redRequest = new RedPointService.RedPointServiceRequest();
        redRequest.reqType = RedPointService.RequestType.BROWSE;
        int redPointId = CONFIG_RedPoint.RedPointMap.GetRedPointTypeByIndex((int)(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_ACTIVITY));
        redRequest.id = redPointId;
        // The activity's CfgId travels as extraInfo, so the read mark applies to this activity
        // under the shared HOME_WINDOW_ACTIVITY red-point type.
        redRequest.extraInfo = itemMe.CfgId;
        // The server's reply is ignored here.
        System.Action<int, int, RedPointService.RedPointServiceResponse> onResponse = (arg1, arg2, resp) =>
        {
            return;
        };
        RequestSender.SendMessage<RedPointService.RedPointServiceRequest, RedPointService.RedPointServiceResponse>
            (MsgDef.Command.REQUEST_RED_POINT_LIST, redRequest, onResponse);
    }

    public void AnActivitySelected(string eventType, object itemObject)
    {
        IActivityItem itemMeInst = itemObject as IActivityItem;
        // The newly selected button keeps the highlight OnBtnClick gave it; every other button
        // turns plain.
        if (itemMe.CfgId == itemMeInst.CfgId)
        {
            return;
        }
        actiName.color = NormalColor;
        btnBGSelected.SetActive(false);
		btnBGUnSelected.SetActive(true);
    }

    private void RedPointEvtRece(InterLayer.RedPointNode node)
    {
        // The node is cached so later UpdateInfo calls can recompute the dot without waiting for
        // another callback.
        redPointNode = node;
        FlushRedPointStatus();
    }

	/// <summary>
	/// 刷新红点状态
	/// </summary>
	private void FlushRedPointStatus()
	{
        if (itemMe == null || redPointNode == null)
        {
            return;
        }
        // The dot shows if the node's ids contain the activity id or any of its group ids. For
        // example, CfgId "12" with groups ["30","31"] and node ids ["31"] gives hasFound false,
        // intersection true, and the dot is shown.
        List<string> nodeIdList = redPointNode.GetNodeIdList().ToList<string>();
        bool hasFound = nodeIdList.Contains(itemMe.CfgId);
        bool getGorupIntersection = false;
        if (itemMe.GroupItems != null)
        {
            getGorupIntersection = HasIntersection<string>(itemMe.GroupItems, nodeIdList);
        }

		hotPoint.SetActive(hasFound || getGorupIntersection);
	}

    /// <summary>
    /// This is a linear scan that stops at the first element of listA found in listB; an empty
    /// listA returns false.
    /// </summary>
    private bool HasIntersection<T>(List<T> listA, List<T> listB)
    {
        for (int i = 0; i < listA.Count; ++i)
        {
            if (listB.Contains(listA[i]))
            {
                return true;
            }
        }
        return false;
    }
}
