/*
 * Runs the flow for creating a group secret. It opens the resource view or defers to Lua,
 * remembers the main position, and keeps one GroupSecretResViewData across openings for the
 * choices the view records. InitResView wires the view's buttons to that data and registers
 * UpdateView as its refresh callback. Search reads the chosen resource type and grid to find the
 * secret config and sends a create request with the selected team. On success it opens the created
 * secret and closes the resource view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using groupSecret;
using BattleCommon;
using GameFramework;
using MultiTasks;

public class GroupSecretResLogic : MonoBehaviour
{
    public static GroupSecretResLogic Instance
    {
        get
        {
            return SingletonPool.Get<GroupSecretResLogic>();
        }
    }

    private int curPos;
    private GroupSecretResViewData viewData = new GroupSecretResViewData();

    public void ShowResView(int pos)
    {
        if (CSharpFunctionToLua.Check("GroupSecretResLogic", "ShowResView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretResLogic", "ShowResView", new object[0]);
            return;
        }
        // curPos is kept on the instance and later sent as mainPos by Search.
        curPos = pos;
        GroupSecretResView.Show(InitResView);
    }

    private void InitResView(GroupSecretResView view)
    {
        // The direct call in Show passes whatever ShowView returned, so a null view is checked
        // here.
        if (view == null)
        {
            GameDebug.LogError("view is null");
            return;
        }
        view.OnBtnBackClick();
        view.OnBtnResClick(viewData);
        view.OnBtnTimeClick(viewData);
        view.OnBtnCloseClick(() =>
        {
            UIManager.Instance.CloseView(view);
        });
        view.OnBtnClose2Click(() =>
        {
            UIManager.Instance.CloseView(view);
        });
        // Registering replaces any callback from an earlier opening. The immediate Fire refreshes
        // the new view with the current choices.
        viewData.Register(view.UpdateView);
        FireData();
    }

    public void FireData()
    {
        if (CSharpFunctionToLua.Check("GroupSecretResLogic", "FireData"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretResLogic", "FireData", new object[0]);
            return;
        }
        viewData.Fire();
    }

    public void Search(List<tagRoleData> selectedList)
    {
        if (CSharpFunctionToLua.Check("GroupSecretResLogic", "Search"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretResLogic", "Search", new object[] { selectedList });
            return;
        }
        GroupSecretCommonReqMsg reqMsg = new GroupSecretCommonReqMsg();
        reqMsg.reqType = groupSecret.RequestType.CREATE_GROUP_SECRET;
        reqMsg.version = GroupSecretVersionData.getVersionAsJson();
        CreateGroupSecretReqMsg createMsg = new CreateGroupSecretReqMsg();

        createMsg.mainPos = curPos;
        GroupSecretResourceCfg cfg = viewData.GetCfgByResTypeAndGridId();
        // When no config matches the current ResType and Grid, nothing is sent.
        if (cfg == null)
        {
            GameDebug.LogError("查找秘境配置失败");
            return;
        }
        createMsg.secretCfgId = cfg.Id;
        // Each selected role becomes one hero position, built from its UUID and Position in list
        // order.
        for (int i = 0; i < selectedList.Count; i++)
        {
            BattleHeroPosition battleHeroPosition = new BattleHeroPosition();
            battleHeroPosition.heroId = selectedList[i].UUID;
            battleHeroPosition.pos = selectedList[i].Position;
            createMsg.teamHeroId.Add(battleHeroPosition);
        }

        reqMsg.createReqMsg = createMsg;
        Action<int, int, GroupSecretCommonRspMsg> succeedAction = (arg1, arg2, resp) =>
        {
            if (!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            if (resp.isSuccess)
            {
                if (resp.createRspMsg == null) return;
                List<SecretBaseInfoSynData> list = SecretBaseInfoSynDataHolder.Instance.GetAllSecretInfo();
                if (list != null && list.Count > 0)
                {
                    foreach (var one in list)
                    {
                        // Only the synced entry whose Id equals the created id is opened. The
                        // resource view is then closed through an end-of-frame task, after the
                        // secret view has been shown.
                        if (one.Id == resp.createRspMsg.id)
                        {
                            GroupSecretLogic.Instance.ShowView(one, true);

                            AsynUITask.ScheduleOnceEndFrame(() =>
                            {
                                HideView();
                            }, 9);
                            GameDebug.Log("创建秘境成功。。。创建的两个id为 ：" + one.Id + "  ....cfgId: " + one.CfgId);
                        }
                    }
                }
                else
                {
                    GameDebug.Log("创建秘境后的秘境数据为空。。。。");
                }
            }
        };

        // A failed request shows a fixed tip.
        Action<int, string> failedAction = (arg1, arg2) => 
        {
            UIMsgTips.Show("接收秘境信息失败");
        };

        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_COMMON, reqMsg, succeedAction, failedAction, false);
    }

    private void HideView()
    {
        UIManager.Instance.CloseView(ViewID.UI_GroupSecretRes);
    }
}
