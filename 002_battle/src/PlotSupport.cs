//用于辅助处理剧情中对角色的特殊处理
using System;
using System.Collections.Generic;
using UnityEngine;
using battle;
using BattleCommon;
using CONFIG_plot;
using CONFIG_role;
using NSGameData;

// 辅助英雄
internal class AssistHeroHelper
{
    /// <summary>
    /// True between a battle BEGIN event and the next FINISH or INTERRUPT_BATTLE event. Create uses
    /// it to choose between building the assist hero now and caching its template ID.
    /// </summary>
    private bool isBeginBattle;
    /// <summary>
    /// Template IDs requested before the battle began. CreateCacheAssist builds them in request
    /// order and empties the list; a repeated ID is built once per request.
    /// </summary>
    private List<string> assistCache = new List<string>();

    /// <summary>
    /// Battle lifecycle events drive isBeginBattle, so a request made between battles is deferred
    /// instead of creating a character outside a battle.
    /// </summary>
    public AssistHeroHelper()
    {
        UIEventSystem.UIEventMgr.Register(battle.BattleEvent.BEGIN.ToString(), (type, arg) => { isBeginBattle = true; });
        UIEventSystem.UIEventMgr.Register(battle.BattleEvent.FINISH.ToString(), (type, arg) => { isBeginBattle = false; });
        UIEventSystem.UIEventMgr.Register(battle.BattleEvent.INTERRUPT_BATTLE.ToString(),
            (type, arg) => { isBeginBattle = false; });
    }

    /// <summary>
    /// Returns null both when the request is cached and when creation fails, so callers cannot tell
    /// a deferred request from a failed one. Only a live-battle request gets the full entrance,
    /// with resetAttri true.
    /// </summary>
    public AssistHeroInfo Create(string assistHeroTemplateId)
    {
        if (!isBeginBattle)
        {
            assistCache.Add(assistHeroTemplateId);
            return null;
        }

        return CreateAssistHero(assistHeroTemplateId, true);
    }

    public void CreateCacheAssist()
    {
        if (assistCache.Count <= 0)
        {
            return;
        }

        // Cached assists are built with resetAttri false. They get status and energy but skip
        // hiding, the formation shift, health bar setup and the entrance, and their returned info
        // is discarded.
        for (int i = 0; i < assistCache.Count; i++)
        {
            CreateAssistHero(assistCache[i], false);
        }

        // The list is cleared after the loop, so a failed creation is dropped rather than retried.
        assistCache.Clear();
    }

    /// <summary>
    /// Builds one assist character for the current copy and round. Returns null when the role
    /// config, the assist info for its model or the created game object is missing; otherwise
    /// returns the assist info, even when resetAttri is false.
    /// </summary>
    private AssistHeroInfo CreateAssistHero(string assistHeroTemplateId, bool resetAttri)
    {
        RoleCfg assistHeroCfg = RoleCfg.GetByKey(assistHeroTemplateId);
        if (assistHeroCfg == null)
        {
            return null;
        }

        int copyId = BattleInfo.Instance.CopyID;
        int curRound = BattleInfo.Instance.CurrentRound;
        // Assist info is keyed by copy ID, current round and the role's model ID, so the same
        // template can give different info in each round.
        AssistHeroInfo assistHeroInfo = AssistHeroInfo.GetAssistHeroInfo(copyId, curRound, assistHeroCfg.modelId);
        if (assistHeroInfo == null)
        {
            return null;
        }

        eCareerType ourHeroPosition = GameData.MainRole.Career;
        // The battle slot is taken from the assist info for the main role's career, so the
        // assist's placement depends on the player's career.
        int battlePosIndex = assistHeroInfo.GetHeroBattlePosIndex((int)ourHeroPosition);

        // 创建
        var roleData = new BattleRoleData(assistHeroCfg, false, battlePosIndex);
        Character character = HeroCreator.Instance.createAssist(roleData);
        GameObject assistHeroGameObj = character.gameObject;
        if (assistHeroGameObj == null)
        {
            return null;
        }

        Character mainCharacter = PlayerMgr.Instance.GetMainPlayer();

        // Status comes from the main character, and energy starts at the assist info's initEnergy.
        character.m_status = mainCharacter.m_status;
        character.fightForceControl.Data.curEnergy = assistHeroInfo.initEnergy;

        if (resetAttri)
        {
            // 隐藏主英雄
            character.Hide();

            // 调整阵型
            Vector3 offset = mainCharacter.transform.position;
            offset.y = offset.z = 0;
            // Only x is kept: the main character's x minus the range for its PositionOffset.m_xp.
            // For example, main at x 6 with range 2 gives (4, 0, 0), which is used to re-place the
            // whole team.
            offset.x = offset.x -
                       BattlePositionHelper.GetRange(mainCharacter.embattleControl.PositionOffset.m_xp);
            EmbattleMgr.Instance.EmbattleOurTeamPositionWithOffset(offset);

            // 初始化血条
            UIUnitMgr.instance.InitUnitUI(character);

            // 角色登场
            List<Character> enterRoleList = new List<Character>();
            enterRoleList.Add(character);
            // The assist is hidden first and its unit UI is set up, then it goes through the stage
            // entrance manager. The following call passes an empty list with false to the hero
            // component display.
            StageEnterMgr.Instance.DoEnter(enterRoleList);

            // 隐藏助战人物上的伤害施展组件（不创建，走隐藏）
            UIBattleMgr.instance.UpdataHeroComponentShow(new List<Character>(), false);
        }

        return assistHeroInfo;
    }
}

/// <summary>
/// 剧情执行助手类，为剧情中特殊的操作提供逻辑支持
/// </summary>
internal class PlotSupport
{
    /// <summary>
    /// Characters other than the assist, collected when an assist that needs hiding is created.
    /// HideHero hides them and removes them from PlayerMgr but keeps this list, so
    /// ClearHideHeroList can add them back.
    /// </summary>
    private static List<Character> hideCharacterList = new List<Character>();
    /// <summary>
    /// Assist characters queued by AssistHeroEnd. HideHero removes them from PlayerMgr and then
    /// empties this list.
    /// </summary>
    private static List<Character> deleteAssistCharacterList = new List<Character>();
    /// <summary>
    /// A single shared helper, so its cache and battle flag are shared by all the static calls
    /// below.
    /// </summary>
    private static AssistHeroHelper assistHeroHelper = new AssistHeroHelper();

    /// <summary>
    /// 创建助战者
    /// </summary>
    /// <param name="assistHeroTemplateId"></param>
    public static void CreateRoleAssistInFighting(string assistHeroTemplateId)
    {
        // A null result means the request was cached before battle start or creation failed. In
        // both cases no characters are collected for hiding.
        AssistHeroInfo assistHeroInfo = assistHeroHelper.Create(assistHeroTemplateId);
        if (assistHeroInfo == null)
        {
            return;
        }
        
        // 隐藏除了助战英雄之外的所有英雄
        if (assistHeroInfo.NeedHideHero())
        {
            // This step only collects characters; nothing is hidden until HideHero runs. Calling
            // it twice adds the same characters twice.
            List<Character> allCharacterList = PlayerMgr.Instance.GetPlayerList();
            for (int i = 0, num = allCharacterList.Count; i < num; ++i)
            {
                Character character = allCharacterList[i];
                if (character == null)
                {
                    continue;
                }

                // PLAYERTYPE_MONSTERALIAS characters and any character with the assist's template
                // ID stay off the hide list.
                if (character.m_playerType == BattleCommon.ePlayerType.PLAYERTYPE_MONSTERALIAS)
                {
                    continue;
                }

                if (character.TemplateId.Equals(assistHeroTemplateId))
                {
                    continue;
                }

                hideCharacterList.Add(character);
            }
        }
    }

    /// <summary>
    /// Builds every assist requested before battle start. These never reach the hide list, because
    /// CreateRoleAssistInFighting returned early for them.
    /// </summary>
    public static void CreateCacheAssist()
    {
        assistHeroHelper.CreateCacheAssist();
    }

    /// <summary>
    /// Order matters here. The assist is queued for removal first; then the hidden characters are
    /// put back into PlayerMgr and the hide list is emptied, so the next HideHero removes only the
    /// assist.
    /// </summary>
    public static void AssistHeroEnd(string removeAssistTemplateId)
    {
        RemoveAssistHero(removeAssistTemplateId);
        ClearHideHeroList();
    }

    private static void RemoveAssistHero(string removeAssistTemplateId)
    {
        RoleCfg assistHeroCfg = RoleCfg.GetByKey(removeAssistTemplateId);
        if (assistHeroCfg == null)
        {
            return;
        }

        // Looks up the assist by model ID on the left camp. It is queued only if the current copy
        // and round have assist info for that model; otherwise the call does nothing.
        Character character = PlayerMgr.Instance.GetRoleByModelId(assistHeroCfg.modelId, ePlayerCamp.PLAYERCAMP_LEFT);
        if (character == null)
        {
            return;
        }

        // 不是助战需要删除的
        if (!AssistHeroInfo.CheckHasAssistHero(BattleInfo.Instance.CopyID, BattleInfo.Instance.CurrentRound, assistHeroCfg.modelId))
        {
            return;
        }

        deleteAssistCharacterList.Add(character);
    }

    /// <summary>
    /// Returns the damage of the active assist entry with the latest assistRound for this player
    /// type and model. Returns -1 when there are no entries or none match.
    /// </summary>
    public static int GetHeroDamage(BattleCommon.ePlayerType playerType, int modelId)
    {
        int copyId = BattleInfo.Instance.CopyID;
        int curRound = BattleInfo.Instance.CurrentRound;
        List<AssistHeroInfo> heroInfoList = AssistHeroInfo.GetAssistHeroInfoList(copyId, curRound);
        if (heroInfoList == null || heroInfoList.Count <= 0)
        {
            return -1;
        }

        int maxRoundBefore = -1;
        int damage = -1;
        for (int i = 0, num = heroInfoList.Count; i < num; ++i)
        {
            AssistHeroInfo info = heroInfoList[i];
            if (info == null)
            {
                continue;
            }
            int curDamage = info.GetDamage(playerType, modelId);
            // -1 from GetDamage means this entry has no value for the pair, so it is skipped.
            if (curDamage == -1)
            {
                continue;
            }
            int baseRound = info.assistRound;
            int continueRound = info.continueRound;
            bool isOk = true;

			// A negative continueRound keeps the entry active from assistRound onward. Otherwise
			// the entry is active only from assistRound through continueRound, and an entry whose
			// start is after its end never applies.
			if (continueRound < 0)
			{
				isOk = curRound >= baseRound;
			}
			else // 只取前一个round里的配置
			{
				isOk = curRound >= baseRound && curRound <= continueRound && baseRound <= continueRound;
			}

            if (isOk)
            {
                // Strict greater-than keeps the first entry among equal start rounds. Example at
                // round 3: entries (start 1, open, 100) and (start 2, end 4, 200) give 200, and an
                // entry (start 3, end 2) is rejected.
                if (maxRoundBefore == -1 || baseRound > maxRoundBefore)
                {
                    maxRoundBefore = baseRound;
                    damage = curDamage;
                }
            }
        }

        return damage;
    }

    /// <summary>
    /// Puts every collected character back into PlayerMgr through addMePlayer, then empties the
    /// list so a later HideHero hides nobody.
    /// </summary>
    private static void ClearHideHeroList()
    {
        for (int i = 0, max = hideCharacterList.Count; i < max; ++i)
        {
            Character character = hideCharacterList[i];
            PlayerMgr.Instance.addMePlayer(character);
        }
        hideCharacterList.Clear();
    }

    /// <summary>
    /// 隐藏不是助战者以外的所有角色
    /// </summary>
    public static void HideHero()
    {
        // Unity's bool conversion skips null or destroyed characters. The hide list is kept after
        // hiding so ClearHideHeroList can restore it, while queued assists are removed once and
        // that queue is emptied.
        for (int i = 0, max = hideCharacterList.Count; i < max; ++i)
        {
            Character character = hideCharacterList[i];
            if (character)
            {
                character.Hide();
                PlayerMgr.Instance.RemoveUnit(character);
            }
        }
        for (int i = 0, max = deleteAssistCharacterList.Count; i < max; ++i)
        {
            Character character = deleteAssistCharacterList[i];
            if (character)
            {
                PlayerMgr.Instance.RemoveUnit(character);
            }
        }
        deleteAssistCharacterList.Clear();
    }

    /// <summary>
    /// 检测是否达成我方英雄死亡情况（e.g.:0个英雄死亡，1个英雄死亡，2个英雄死亡）
    /// </summary>
    public static void CheckMyTeamDie()
    {
        var command = new CheckMineTeamDieNumPlotCommand();
        InvokeCommand(command);
    }

    /// <summary>
    /// 检测我方英雄血量是否到达百分比以下（e.g.:XX英雄血量到达50%以下）
    /// </summary>
    /// <param name="character"></param>
    public static void CheckMyHeroHp(Character character)
    {
        var command = new CheckMyHeroHpPercentPlotCommand(character);
        InvokeCommand(command);
    }

    /// <summary>
    /// 检测敌方英雄血量是否到达百分比以下（e.g.:XX英雄血量到达50%以下）
    /// </summary>
    /// <param name="character"></param>
    public static void CheckEnemyHeroHp(Character character)
    {
        var command = new CheckEnemyHeroHpPercentPlotCommand(character);
        InvokeCommand(command);
    }

    /// <summary>
    /// The three check methods share one control from PlotCommandControl.GetControl, and each call
    /// sets its command just before running it.
    /// </summary>
    private static void InvokeCommand(IPlotCommand command)
    {
        var controlCommand = PlotCommandControl.GetControl();
        controlCommand.SetCommand(command);
        controlCommand.Execute();
    }
}
