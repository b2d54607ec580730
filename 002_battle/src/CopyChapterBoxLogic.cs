/*
 * Handles the three chapter reward chests of a world map. Show stores the map in a shared
 * CopyChapterBoxViewData and opens CopyChapterBoxView. The view's UpdateView is registered with
 * that data and redrawn by Fire on init, on each reshow and after a reward view closes. The three
 * click handlers pass a 1-based chest index to CheckAndGetReward, which gets the chest state from
 * CopyDataMgr and then requests the gift, opens a gift view or shows a tip. Public entry points
 * first defer to a Lua override when one is registered.
 */
using System.Collections.Generic;
using GameFramework;
using CopyService;

public class CopyChapterBoxLogic{
    /// <summary>
    /// SingletonPool returns a shared instance, so the view data stored by Show is the same data
    /// the click handlers read later.
    /// </summary>
    public static CopyChapterBoxLogic Instance() { return SingletonPool.Get<CopyChapterBoxLogic>(); }

    private CopyChapterBoxViewData m_ViewData = new CopyChapterBoxViewData();

    public static void Show(WorldMapCfg curMap) {
        if (CSharpFunctionToLua.Check("CopyChapterBoxLogic", "Show")) {
            CSharpFunctionToLua.CallLuaFunction("CopyChapterBoxLogic", "Show", new object[] { curMap });
            return;
        }
        Instance().SetViewData(curMap);
        CopyChapterBoxView.show(Instance().InitViewEvent);
    }

    private void InitViewEvent(CopyChapterBoxView view) {
        if (view){
            view.SetOnViewShowEvent(OnViewShowEvent);
            // Register followed by Fire draws the view at once from the map set by Show.
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    /// <summary>
    /// Fires again whenever the view is shown, so a reopened view is redrawn from the current data.
    /// </summary>
    private void OnViewShowEvent(CopyChapterBoxView view) {
        m_ViewData.Fire();
    }

    private void SetViewData(WorldMapCfg curMap) {
        m_ViewData.SetViewData(curMap);
    }

    /// <summary>
    /// 领取第一个宝箱奖励
    /// </summary>
    public void OnClickBtnFirst() {
        if (CSharpFunctionToLua.Check("CopyChapterBoxLogic", "OnClickBtnFirst")) {
            CSharpFunctionToLua.CallLuaFunction("CopyChapterBoxLogic", "OnClickBtnFirst", new object[0]);
            return;
        }
        CheckAndGetReward(1);  
    }
    /// <summary>
    /// 领取第二个宝箱奖励
    /// </summary>
    public void OnClickBtnSecond() {
        if (CSharpFunctionToLua.Check("CopyChapterBoxLogic", "OnClickBtnSecond")) {
            CSharpFunctionToLua.CallLuaFunction("CopyChapterBoxLogic", "OnClickBtnSecond", new object[0]);
            return;
        }
        CheckAndGetReward(2);
    }
    /// <summary>
    /// 领取第三个宝箱奖励
    /// </summary>
    public void OnClickBtnThird() {
        if (CSharpFunctionToLua.Check("CopyChapterBoxLogic", "OnClickBtnThird")) {
            CSharpFunctionToLua.CallLuaFunction("CopyChapterBoxLogic", "OnClickBtnThird", new object[0]);
            return;
        }
        CheckAndGetReward(3);
    }

    /// <summary>
    /// index is 1-based, from 1 to 3. State -1 and any state not listed do nothing.
    /// </summary>
    private void CheckAndGetReward(int index) {
        int state = CopyDataMgr.Instance.GetStateGift(m_ViewData.CurMap, index);
        switch (state){
            case -1:
                break;
            case 0:
                MsgCopyRequest updateMsg = new MsgCopyRequest ();
                updateMsg.requestType = ERequestType.ReqMapGift;
                MapGiftRequest giftMsg = new MapGiftRequest();
                giftMsg.mapId = m_ViewData.CurMap.id;
                giftMsg.index = index;
                updateMsg.mapGiftRequest = giftMsg;
                RequestSender.SendMessage<MsgCopyRequest, MsgCopyResponse>(
                    MsgDef.Command.Copy, updateMsg,
                    (int cmdId, int seqId, MsgCopyResponse respMsg) => {
                        if (respMsg.eResultType != EResultType.ReqMapGiftSuccess) {
                            return;
                        }
                        // UpdateGift runs before the reward view opens, and the reward view's
                        // callback fires the view data once more when it closes.
                        MainCopyLogic.UpdateGift();

                        // rewardStarList is 0-based, so chest 1 reads element 0; starNum is passed
                        // to the reward view as an extra argument.
                        int starNum = m_ViewData.CurMap.rewardStarList[index - 1];
                        List<TagItemInfo> rewardList = new List<TagItemInfo>();
                        List<ItemVo> itemVoList = WorldMapCfgHelper.Instance.GetGiftList(m_ViewData.CurMap, index);
                        for (int i = 0; i < itemVoList.Count; i++)
                        {
                            rewardList.Add(itemVoList[i].itemInfo);
                        }
                        ShowRewardLogic.ShowRewardView(
                            CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Copy, 
                            rewardList, true, string.Empty, delegate {                            
                                //以防不刷新UI
                                m_ViewData.Fire();  
                            }, true, null, true, false, new object[] { starNum }, true);
                    },
                null, false);
                break;
            case 1:
                //达到条件未领取
                MapGiftLogic.ShowView(m_ViewData.CurMap, index);
                break;
            case 2:
                //已领取               
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("422").Text);
                break;
        }
    }
}
