/*
 * Popup that shows the gold from the first reward on an opening animation. Two seconds after an
 * update, it closes itself and then shows the full reward list. ShowView passes InitView to the
 * activation event, and it also calls InitView directly when GetView already returns the view.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GameFramework;

public class OpenRedPacketView : UIBaseView
{
    UILabel goldNum;
    public OpenRedPacketView() { }


    public static void ShowView(Action<OpenRedPacketView> InitView)
    {
        UIActiveEvent viewActiveEvent = (actiView) =>
            {
                if (actiView)
                {
                    InitView(actiView as OpenRedPacketView);
                }
            };
        UIManager.Instance.ShowView<OpenRedPacketView>(ViewID.UI_OpenRedPacket, viewActiveEvent);
        OpenRedPacketView itemView = uiManager.GetView(ViewID.UI_OpenRedPacket) as OpenRedPacketView;
        if (itemView)
        {
            InitView(itemView);
        }
    }
    public void UpdateView(OpenRedPacketViewData viewData)
    {
        // Only the first reward's count goes on the packet label; an empty list leaves it as it is.
        if (viewData.Rewards != null && viewData.Rewards.Count > 0 && viewData.Rewards[0] != null)
            goldNum.text = viewData.Rewards[0].GoodsCount.ToString();
        // The coroutine is started by name, so it must match the ShowReward method's name.
        StartCoroutine("ShowReward", viewData);
    }

    /// <summary>
    /// Waits two seconds, closes this popup, and only then opens the reward list popup, which is
    /// skipped when there are no rewards.
    /// </summary>
    IEnumerator ShowReward(OpenRedPacketViewData viewData)
    {
        yield return new UnityEngine.WaitForSeconds(2f);
        UIManager.Instance.CloseView(ViewID.UI_OpenRedPacket);
        if (viewData.Rewards != null)
            ActivityUtil.ShowRewardListPopUpView(viewData.Rewards,false);
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetTipsProperty();
        this.ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        // goldNum is bound here, so UpdateView depends on the view elements being bound first.
        goldNum = gameObject.FindCom("offset/fx_kaihongbao/Particles/number").GetComponent<UILabel>();
    }
}
