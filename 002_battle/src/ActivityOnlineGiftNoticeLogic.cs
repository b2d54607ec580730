/*
 * Opens the online-gift notice view for one tier's config id, either as a popup or directly,
 * unless a Lua override takes the call. The id is stored in curCfgId, and the view's config getter
 * reads it only when it runs. The view therefore resolves the id from the latest ShowView call.
 */
using UnityEngine;
using UIEventSystem;

public class ActivityOnlineGiftNoticeLogic
{
    string curCfgId;

    public static ActivityOnlineGiftNoticeLogic Instance
    {
        get { return SingletonPool.Get<ActivityOnlineGiftNoticeLogic>(); }
    }

    public void ShowView(string cfgId, bool popupList = false)
    {
        if(CSharpFunctionToLua.Check("ActivityOnlineGiftNoticeLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityOnlineGiftNoticeLogic", "ShowView", cfgId, popupList);
            return;
        }
        curCfgId = cfgId;
        if (popupList)
        {
             // The claim-success path in ActivityOnlineGiftLogic passes true; the top-panel click
             // uses the default false.
             ActivityOnlineGiftNoticeView.ShowViewPopUp(InitView);
        }
        else
        {
            ActivityOnlineGiftNoticeView.ShowViewDirect(InitView);
        }
    }

    void InitView(GameFramework.View view)
    {
        ActivityOnlineGiftNoticeView activityOnlineGiftNoticeView = view as ActivityOnlineGiftNoticeView;
        // The getter captures the field, not the argument, so a later ShowView changes what an
        // already-open view resolves.
        activityOnlineGiftNoticeView.SetCfg(() =>
        {
            return ICfgHelper<ActivityTimeCountTypeSubCfgHelper, ActivityTimeCountTypeSubCfg>.instance.GetCfg(curCfgId);
        });
        activityOnlineGiftNoticeView.SetCloseBtnDelegate();
        activityOnlineGiftNoticeView.UpdateView();
    }
}
