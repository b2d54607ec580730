/*
 * Singleton that opens the simplified chapter reward view, either at once or queued in the popup
 * list, unless a Lua override handles ShowView. InitView wires the close button, points the view's
 * data source at CopyChapterRewardLogic.GetViewData, and binds the call button. The call button
 * acts by the reward's FullCall: Summon summons the target hero, and StarUpgrade opens that hero's
 * role screen only if the player owns the hero, otherwise it shows tip 426.
 */
using GameFramework;
using NSGameData;

public class CopyChapterRewardSimpleLogic
{
    public static CopyChapterRewardSimpleLogic Instance
    {
        get
        {
            return SingletonPool.Get<CopyChapterRewardSimpleLogic>();
        }
    }

    public void ShowView(bool toPopupList = false)
    {
        if (CSharpFunctionToLua.Check("CopyChapterRewardSimpleLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("CopyChapterRewardSimpleLogic", "ShowView", toPopupList);
            return;
        }
        if (toPopupList)
        {
            CopyChapterRewardSimpleView.ShowViewInPopupList(InitView);
        }
        else
        {
            CopyChapterRewardSimpleView.ShowView(InitView);
        }
    }

    private void InitView(View view)
    {
        CopyChapterRewardSimpleView copyChapterRewardSimpleView = view as CopyChapterRewardSimpleView;
        copyChapterRewardSimpleView.SetBtnCloseCallback();
        // Both reward views then read the same viewData instance, or whatever a Lua override of
        // GetViewData returns.
        copyChapterRewardSimpleView.SetViewDataFunc(CopyChapterRewardLogic.Instance.GetViewData);
        copyChapterRewardSimpleView.SetBtnCallDelegate(OnBtnCallClick);
    }

    private void OnBtnCallClick()
    {
        CopyChapterRewardViewData viewData = CopyChapterRewardLogic.Instance.GetViewData();
        //英雄召唤
        if (viewData.ChapterRewardCfg.FullCall == SliderFullCall.Summon)
        {
            // Any FullCall other than Summon or StarUpgrade makes the click do nothing.
            HeroSummon();
        }
        //英雄升级
        else if (viewData.ChapterRewardCfg.FullCall == SliderFullCall.StarUpgrade)
        {
            tagRoleData heroData = NSGameData.GameData.Instance.GetHeroByModelID(viewData.TargetHeroModelId);
            //未拥有英雄，不能点击跳转
            if (heroData == null)
            {
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("426").Text);
                return;
            }
            // The role screen is opened by the hero's model ID passed as a string.
            RoleLogic.Show(viewData.TargetHeroModelId.ToString());
        }
    }

    private void HeroSummon()
    {
        CopyChapterRewardViewData viewData = CopyChapterRewardLogic.Instance.GetViewData();
        RoleListLogic.HeroSummon(viewData.TargetHeroModelId.ToString());
    }
}
