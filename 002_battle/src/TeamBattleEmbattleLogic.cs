/*
 * Sets up the team challenge formation screen on one static instance and saves the chosen heroes
 * to the server. ShowView initialises the shared view and stores the copy config. InitData,
 * InitEmbattlePostionScene, SetMagicAttribute and UpdateRolePanel override EmbattleBaseLogic
 * hooks: they wire the OK button, build m_SelectList from the player's saved team, keep the chosen
 * magic item and refresh the role icons. OKBattleCallback asks for confirmation when few heroes
 * are placed. RequestCopyBattle then sends a SaveSelect request, with the hero ids and magic item
 * id as JSON, and closes the screen on success. Each public or overridden method first checks
 * CSharpFunctionToLua and forwards to Lua when it reports a match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework;
using UnityEngine;
using UIEventSystem;

/// <summary>
/// 群英挑战编队逻辑
/// </summary>
public class TeamBattleEmbattleLogic : EmbattleBaseLogic
{
    private CopyCfg m_CopyCfg;
    private tagPlayerData m_PlayerData;
    private tagItemData m_MagicData;

    /// <summary>
    /// A single shared instance backs every ShowView call, so the fields below keep their values
    /// between openings until the hooks reset them.
    /// </summary>
    private static TeamBattleEmbattleLogic m_CopyEmbattleLogic = new TeamBattleEmbattleLogic();

    //检测并设置显示界面，其余一切逻辑由其他函数处理
    public static void ShowView(CopyCfg copyCfg)
    {
        if (CSharpFunctionToLua.Check("TeamBattleEmbattleLogic", "ShowView")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleEmbattleLogic", "ShowView", copyCfg); return; };

        m_CopyEmbattleLogic.Init(-1);   //此函数初始化m_EmbattleView
        m_CopyEmbattleLogic.UpdateView(copyCfg);

    }

    /// <summary>
    /// 第一次进入编队时根据服务器返回的数据 显示界面 并对界面变量赋值
    /// </summary>
    protected override void InitData()
    {

        if (CSharpFunctionToLua.Check("TeamBattleEmbattleLogic", "InitData")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleEmbattleLogic", "InitData"); return; };

        m_PlayerData = NSGameData.GameData.MainRole;

        // Only the player's own team panel is shown; the rival panel stays hidden.
        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);

        m_EmbattleView.ActiveOkBtn(OKBattleCallback);

        InitDefaultData();
    }

    public void OKBattleCallback()
    {
        if (CSharpFunctionToLua.Check("TeamBattleEmbattleLogic", "OKBattleCallback")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleEmbattleLogic", "OKBattleCallback"); return; };

        // m_SelectList always holds the main role, so fewer than 5 entries means fewer than 4
        // heroes placed. The confirmation box, with config text 961, appears only when eva holds
        // at least 4 entries. Its confirm button closes the box and sends the request.
        if (m_SelectList.Count < 5 && eva.Count >= 4)//编队规则改变（0-4个站位）
        {
            UIMsgBox box_view = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("961").Text, null, eMsgBoxType.MB_YESNO);
            box_view.SetRightBtnClickedDelegate((GameObject a) =>
            {
                UIManager.Instance.CloseView(box_view);
                RequestCopyBattle();
            }
            );
            return;
        }

        RequestCopyBattle();
    }

    protected override void SetMagicAttribute(tagItemData magic = null)
    {

        if (CSharpFunctionToLua.Check("TeamBattleEmbattleLogic", "SetMagicAttribute")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleEmbattleLogic", "SetMagicAttribute", magic); return; };

        if (magic == null)
        {
            tagItemData itemData = NSGameData.GameData.MainRole.GetMagic();

            m_EmbattleView.SetMagicAttribute(itemData);

            // While the role has no magic item, m_MagicData is null and RequestCopyBattle sends no
            // magic id.
            m_MagicData = itemData != null ? itemData.Clone() : null;
        }
        else
        {
            m_EmbattleView.SetMagicAttribute(magic);
            m_MagicData = magic.Clone();
        }
    }

    public void UpdateView(CopyCfg copyCfg)
    {

        if (CSharpFunctionToLua.Check("TeamBattleEmbattleLogic", "UpdateView")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleEmbattleLogic", "UpdateView", copyCfg); return; };

        m_CopyCfg = copyCfg;
    }

    protected override void InitEmbattlePostionScene()
    {

        if (CSharpFunctionToLua.Check("TeamBattleEmbattleLogic", "InitEmbattlePostionScene")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleEmbattleLogic", "InitEmbattlePostionScene"); return; };

        m_SelectList.Clear();

        // The list is rebuilt from the saved team, then the total fight value and the stance and
        // fetter display are recomputed from it.
        m_SelectList = GetFightHeros();
        SetTotalFight(m_SelectList);
        UpdateStanceAndFetter(m_SelectList);
    }

    List<tagRoleData> GetFightHeros()
    {
        var fightHeroes = new List<tagRoleData>();

        var team = TBTeamItemHolder.Instance.get();

        // The main role is always the first entry, before any hero.
        fightHeroes.Add(NSGameData.GameData.MainRole);
        if (team.TeamMembers != null && team.TeamMembers.Count > 0)
        {
            for (int i = 0; i < team.TeamMembers.Count; i++)
            {
                // Only the current player's member entry is used; the loop breaks after it.
                if(team.TeamMembers[i].UserID == NSGameData.GameData.MainRole.UserId)
                {
                    var member = team.TeamMembers[i];
                    int tempPos = 1;
                    for(int j = 0;j<member.UserStaticTeam.HeroList.Count;j++)
                    {
                        for (int k = 0; k < eva.Count; k++)
                        {
                            if(member.UserStaticTeam.HeroList[j].Id == eva[k].UUID)
                            {
                                // Heroes without a saved position continue counting from the
                                // previous one. For the hero list A, B, C with only B mapped to 5,
                                // A gets 1, B gets 5 and C gets 6.
                                if(member.HeroPosMap != null && member.HeroPosMap.ContainsKey(member.UserStaticTeam.HeroList[j].Id))
                                {
                                    tempPos = member.HeroPosMap[member.UserStaticTeam.HeroList[j].Id];
                                }


                                eva[k].Position = tempPos;
                                fightHeroes.Add(eva[k]);
                                // tempPos advances only for heroes found in eva, so heroes missing
                                // from eva leave no gap.
                                tempPos++;
                            }
                        }
                    }
                    break;
                }
            }
        }

        return fightHeroes;
    }

    protected override void UpdateRolePanel()
    {
        if (CSharpFunctionToLua.Check("TeamBattleEmbattleLogic", "UpdateRolePanel")) { CSharpFunctionToLua.CallLuaFunction("TeamBattleEmbattleLogic", "UpdateRolePanel"); return; };

        //更新角色头像
        m_EmbattleView.UpdateAllRolePanel(
                GetPlayerRoleInfo(m_PlayerData, m_CurrentEmbattlePos),
                GetEmbattleRoleInfoList(eva, m_CurrentEmbattlePos)
            );
    }

    /// <summary>
    /// 请求组队挑战
    /// </summary>
    private void RequestCopyBattle()
    {
        teamBattle.TeamBattleReqMsg reqMsg = new teamBattle.TeamBattleReqMsg();
        reqMsg.reqType = teamBattle.TBRequestType.SaveSelect;

        TeamBattleModulesData dungenData = TeamBattleModulesData.Instance().GetCurData();

        reqMsg.hardID = dungenData.HardID;
        reqMsg.teamID = dungenData.TeamID;
        reqMsg.loopID = dungenData.MonsterID;
        reqMsg.battleTime = dungenData.CurWave;

        //阵型排序，后台计算时需要使用这个阵型，否则要自己计算顺序
        Dictionary<string, int> positions = new Dictionary<string, int>();
        List<string> heroIds = new List<string>();

        // Sorts so that higher Position values come first: positions 1, 3, 2 become 3, 2, 1.
        // heroIds is then filled in that order.
        m_SelectList.Sort((role1, role2) => { return (role1.Position <= role2.Position) ? 1 : -1; });
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            // The main role is matched by UUID and left out, so only hero ids are sent.
            if (m_SelectList[i].UUID == NSGameData.GameData.MainRole.UUID)
            {
                continue;
            }
            heroIds.Add(m_SelectList[i].UUID);

            positions.Add(m_SelectList[i].UUID, m_SelectList[i].Position);
        }


        // The magic id is sent as null when no magic item is held.
        TBArmyHerosInfo armyHerosInfo = new TBArmyHerosInfo(m_MagicData != null ? m_MagicData.id : null, heroIds);

        var armyHerosJson = DataSynHelper.ToJson(armyHerosInfo);
        
        reqMsg.armyHeros = armyHerosJson;
        NetMsg_TeamBatlle.SendSaveTeamInfo(reqMsg,
            () =>
            {
                // On success the logic and its view are closed, a tip with config text 962 is
                // shown, and a TeamMemberChange event is raised so other listeners can refresh the
                // team.
                Close();
                UIManager.Instance.CloseView(m_EmbattleView);
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("962").Text);

                UIEventMgr.Raise(TeamBattleTeamChange.TeamMemberChange.ToString(), null);
            }

            );


    }
}
