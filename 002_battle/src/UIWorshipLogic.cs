/*
 * Controls the worship screen. Show checks the open level and own worship data, requests all
 * worship data, opens the view for a career and wires its buttons. StarWorship asks the server to
 * open the statue, confirming with the player first when the Power reward would exceed the level
 * cap. UpdateWorshipState is called from UIWorshipDataMgr and refreshes the view only while it
 * shows. Each public member defers to a Lua override when CSharpFunctionToLua reports one.
 */
using GameFramework;
using UnityEngine;
using NSGameData;

public class UIWorshipLogic
{
    private static UIWorshipLogic m_Instance;
    public static UIWorshipLogic instance { get { if (m_Instance == null) { m_Instance = new UIWorshipLogic(); } return m_Instance; } }

    UIWorshipView view;
    private eCareerType careerType;
    public void Show(eCareerType mCareerType)
    {   
        if(CSharpFunctionToLua.Check("UIWorshipLogic","Show"))
        {
           CSharpFunctionToLua.CallLuaFunction("UIWorshipLogic","Show",new object[]{mCareerType});
           return;
        }

        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.WORSHIP))
            return;
        careerType = mCareerType;

        // Without own worship data, the screen is not opened and a tip is shown instead.
        if (UIWorshipDataMgr.instance.GetWorshipInfo() == null)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1076").Text);
            return;
        }
            
        // The request goes out before the view opens. The view fills its data only in
        // UpdateWorshipState, not when it opens.
        NetMsg_Worship.SendWroshipMsg(WorshipService.EWorshipRequestType.ALL);
        view = UIWorshipView.Show(careerType);
        InitView();
    }

    public void StarWorship( System.Action callBack = null)
    {    
        if(CSharpFunctionToLua.Check("UIWorshipLogic","StarWorship"))
        {
           CSharpFunctionToLua.CallLuaFunction("UIWorshipLogic","StarWorship",new object[]{callBack});
           return;
        }

        var rewardCfg = WorshipRewardCfgHelper.instance.GetCfg(UIWorshipDataMgr.WORSHIPPERS_KEY);
        // The amount is the field after '~'; for example "3~50" gives 50. A string without '~'
        // throws here.
        var str = rewardCfg.rewardStr.Split('~');
        var reward = int.Parse(str[1].ToString().Trim());
        var roleLevelCfg = RoleUpgradeCfgHelper.instance.GetConfig(GameData.MainRole.Level);
        // Only a Power reward with both configs present leads to a request; other reward types
        // send nothing.
        if (rewardCfg != null && roleLevelCfg != null && rewardCfg.rewardType == eSpecialItemId.Power)
        {
            // Example: reward 50, Power 980 and mostPower 1000 give 1030 > 1000, so a yes/no box
            // asks first and the request is sent only on yes.
            if (reward + GameData.MainRole.Power > roleLevelCfg.mostPower)
            {
                string content = ChineseCfgHelper.instance.GetString("WORSHIP_POWER_SPILL");
                UIMsgBox.Show(content, CodeChineseHelper.instance.GetCfg("115").Text, eMsgBoxType.MB_YESNO, (type) => { if (type == eMsgBoxType.MB_YES) { NetMsg_Worship.SendWroshipMsg(WorshipService.EWorshipRequestType.OPEN_STATUE, callBack); } });
            }
            else
            {
                NetMsg_Worship.SendWroshipMsg(WorshipService.EWorshipRequestType.OPEN_STATUE, callBack);
            }
        }
    }

    void InitView()
    {
        view.OnClickWorship = go =>
        {
            // isCanWorship is the state last passed to the view; when it is false, the button
            // shows a tip instead of sending a request.
            if (view.isCanWorship)
                StarWorship();
            else
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1077").Text);
        };
        view.OnCheckOtherInfo = go =>
        {
            NetMsg_OtherRoleInfo.SendOtherUserInfoRequest(view.worshipInfo.userId);
        };

        // Toggling open runs the view's setter, which animates the info list in or out.
        view.OnClickWorshipInfo = go => { view.open = !view.open; };

        view.AddDelegate();
    }

    public void UpdateWorshipState(bool mIsCanWorship)
    {
        if(CSharpFunctionToLua.Check("UIWorshipLogic","UpdateWorshipState"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIWorshipLogic","UpdateWorshipState",new object[]{mIsCanWorship});
            return;
        }

        if (!IsShow)
            return;
        view.UpdateWorshipState(mIsCanWorship);
    }

    public bool IsShow
    {
        get{
            if(CSharpFunctionToLua.Check("UIWorshipLogic","IsShow"))
            {
                object ret = CSharpFunctionToLua.CallLuaFunction("UIWorshipLogic","IsShow",new object[]{});
                bool val = (bool) CSharpFunctionToLua.ConvertReturnValue(ret,"bool");
                return val;
            }
            // IsOnShowing is read only when view is set, so this is false before the first Show.
            return view != null && view.IsOnShowing;
        }

    }
}
