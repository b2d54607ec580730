/*
 * Runs the arena lineup screen for both the defence team and the attack team, using one shared
 * static instance whose selection list starts with the main role. The show methods fill that list
 * from hero UUIDs and saved positions, then build the view. Confirming a defence lineup saves it
 * locally and on the server. Starting an attack asks for confirmation when the lineup is short,
 * then requests the fight. Closing also pushes the current lineup as the defence team when no
 * challenger team is stored locally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using System.Linq;
using MsgDef;
namespace Arena
{
    public class ArenaEmbattleLogic : EmbattleBaseLogic
    {
        /// <summary>
        /// Lineup cap, used for the attack list capacity and for the short-lineup check in
        /// BeginBattleCallback.
        /// </summary>
        private const int maxEmbattleNum = 5;
        /// <summary>
        /// Shared by every show call. It is filled with UUIDs on show but refilled with template
        /// ids by UpdateHeroIdList, and that refilled list is what SaveDefTeam stores.
        /// </summary>
        static List<string> m_heroIDList;

        /// <summary>
        /// One instance is reused for every show, so its selection and view fields carry over until
        /// the next show overwrites them.
        /// </summary>
        static ArenaEmbattleLogic m_ArenaEmbattleLogic = new ArenaEmbattleLogic();
        /// <summary>
        /// Key into the arena score config, read by getReward.
        /// </summary>
        public static int ScoreId = 0;
        private static ArenaScoreView scoreView;

        public static new void ShowDefEmbattleView(List<string> _heroIDList)
        {
            // A null list is treated as empty, which gives a lineup holding only the main role.
            if (_heroIDList != null)
            {
                m_heroIDList = new List<string>(_heroIDList);
            }
            else
            {
                m_heroIDList = new List<string>();
            }

            tagPlayerData playerData = NSGameData.GameData.MainRole;

            m_ArenaEmbattleLogic.m_SelectList = new List<tagRoleData>(m_heroIDList.Count);
            // The main role goes in first, and the loop below skips it, so it appears once.
            m_ArenaEmbattleLogic.m_SelectList.Add(playerData);

            EmbattlePositionInfo m_EmbattlePosInfo = NSGameData.GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.ArenaPos,
                ((int)NSHeroSignList.enTeamSign.EnTeamSign_HeroGroup_Defend).ToString());
            // A hero with no saved slot takes the next number counting up from 1. For example,
            // with A saved at 3 and B and C unsaved, A gets 3, B gets 1 and C gets 2. With no
            // position info at all, heroes get 1, 2, 3 in list order.
            int conLoc = 1;
            for (int index = 0; index < m_heroIDList.Count; ++index)
            {
                string heroUUID = m_heroIDList[index];
                tagRoleData role = NSGameData.GameData.Instance.GetHeroByUUId(heroUUID);
                if (role == null || role.UUID.Equals(playerData.UUID))
                {
                    continue;
                }
                if (m_EmbattlePosInfo == null)
                {
                    role.Position = conLoc++;
                }
                else
                {
                    int place = m_EmbattlePosInfo.GetHeroPosition(role.UUID);
                    role.Position = place == -1 ? conLoc++ : place;
                }
                m_ArenaEmbattleLogic.m_SelectList.Add(role);
            }

            // The view is built first, then the data and the hero callbacks. Only the defence
            // lineup gets the OK button wired to OKBattleCallback.
            m_ArenaEmbattleLogic.InitView();
            m_ArenaEmbattleLogic.InitData();
            m_ArenaEmbattleLogic.AllHeroCallback();
            EmbattleView mView = m_ArenaEmbattleLogic.m_EmbattleView;
            mView.ActiveOkBtn(m_ArenaEmbattleLogic.OKBattleCallback);
        }

        /// <summary>
        /// Fills the list the same way as the defence lineup, but reads saved positions under the
        /// attack team sign and wires no OK button afterwards.
        /// </summary>
        public static new void ShowAtkEmbattleView(List<string> _heroIDList)
        {
            m_heroIDList = new List<string>(_heroIDList);
            m_ArenaEmbattleLogic.m_SelectList = new List<tagRoleData>(maxEmbattleNum);
            tagPlayerData playerData = NSGameData.GameData.MainRole;
            m_ArenaEmbattleLogic.m_SelectList.Add(playerData);

            EmbattlePositionInfo m_EmbattlePosInfo = NSGameData.GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.ArenaPos,
                ((int)NSHeroSignList.enTeamSign.EnTeamSign_HeroGroup).ToString());
            int conLoc = 1;
            foreach (string heroUUID in _heroIDList)
            {
                tagRoleData role = NSGameData.GameData.Instance.GetHeroByUUId(heroUUID);
                if (role != null)
                {
                    // Skips the main role, since it was already added first.
                    if(playerData.UUID.Equals(role.UUID))
                    {
                        continue;
                    }
                    if (m_EmbattlePosInfo == null)
                    {
                        role.Position = conLoc++;
                    }
                    else
                    {
                        int place = m_EmbattlePosInfo.GetHeroPosition(heroUUID);
                        role.Position = place == -1 ? conLoc++ : place;
                    }
                    m_ArenaEmbattleLogic.m_SelectList.Add(role);
                }
            }

            m_ArenaEmbattleLogic.InitView();
            m_ArenaEmbattleLogic.InitData();
            m_ArenaEmbattleLogic.AllHeroCallback();
        }

        protected override void InitData()
        {
            // Shows only the player's own team panel and hides the rival panel.
            m_EmbattleView.SetRivalTeamPanelActive(false);
            m_EmbattleView.SetSingleTeamPanelActive(true);

            InitEmbattlePostionScene();

            SetMagicAttribute(null);
        }

        protected override void InitEmbattlePostionScene()
        {
            // Both the power total and the stance and fetter display are recomputed from the
            // current selection.
            SetTotalFight(m_SelectList);
            UpdateStanceAndFetter(m_SelectList);
        }

        protected override void UpdateRolePanel()
        {
            tagPlayerData playerData = NSGameData.GameData.MainRole;
            m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(playerData, m_CurrentEmbattlePos), GetEmbattleRoleInfoList(eva,m_CurrentEmbattlePos));
        }

        public override void TouchHeroCallback(tagRoleData roleData)
        {
            // The base class changes the selection first, then the shared id list is rebuilt from
            // it.
            base.TouchHeroCallback(roleData);
            UpdateHeroIdList();
        }

        void UpdateHeroIdList()
        {
            tagPlayerData playerData = NSGameData.GameData.MainRole;
            // Cleared and rebuilt so it mirrors m_SelectList in order, minus the main role,
            // holding template ids.
            m_heroIDList.Clear();

            foreach (var role in m_SelectList)
            {
                if (!playerData.IsMainRole(role.UUID))
                {
                    m_heroIDList.Add(role.TemplateId);
                }
            }
        }

        static void SaveDefTeam()
        {
            // Stores the shared id list as the arena FORMATION team in local storage.
            CopyUtil.SetLocalTeam(CopyType.COPY_TYPE_ARENA, (int)eOutFitType.FORMATION, m_heroIDList);
        }

        public void OKBattleCallback()
        {
            tagPlayerData playerData = NSGameData.GameData.MainRole;
            // Refreshed before saving so the local team matches what is on screen.
            UpdateHeroIdList();
            SaveDefTeam();

            ArenaService.MsgArenaRequest msgReq = new ArenaService.MsgArenaRequest();
            msgReq.arenaType = ArenaService.eArenaType.CHANGE_HERO;
            {
                // The request carries the UUID and position of each hero that is not the main
                // role. The main role is not sent.
                var heroIds = new List<BattleCommon.BattleHeroPosition>(m_SelectList.Count);
                foreach (var hero in m_SelectList)
                {
                    if (!playerData.IsMainRole(hero.UUID))
                    {
                        var newHero = new BattleCommon.BattleHeroPosition();
                        newHero.heroId = hero.UUID;
                        newHero.pos = hero.Position;
                        heroIds.Add(newHero);
                    }
                }
                msgReq.heroIds.AddRange(heroIds);
            }

            // No timeout handler is given.
            Action<int, int, ArenaService.MsgArenaResponse> callback = null;
            Action<int, string> timeoutCallback = null;

            callback = (cmd, seqID, arg3) =>
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "Save Arena def team request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);

                // Only a non-null response refreshes the arena views and closes. Close is the
                // override here, so it sends another defence request when no challenger team is
                // stored locally.
                if (arg3 != null)
                {
                    ArenaMgr.instance.refreshArenaViews(arg3.arenaData.heros);
                    Close();
                    UIManager.Instance.CloseView(m_EmbattleView);
                }
            };

            RequestSender.SendMessage<ArenaService.MsgArenaRequest, ArenaService.MsgArenaResponse>
                (
                (Command)ArenaService.eArenaMsgType.Cmd_Arena, msgReq, callback, timeoutCallback, false);
        }

        public override void BeginBattleCallback()
        {
            int heroCount = NSGameData.GameData.Instance.GetHeroCount();
            // The count includes the main role. With 3 owned heroes and 2 selected, 2 < min(3, 5),
            // so the tip reports 3 - 2 = 1. With 8 owned and 4 selected, the not-enough-five tip
            // is shown. The message box's right button continues to RequestCopyBattle.
            if (m_SelectList.Count < Math.Min(heroCount, maxEmbattleNum))
            {
                string str = heroCount <= maxEmbattleNum ? string.Format(CommonConst.EMBATTLE_TIPS_XX_HERO_NOT_GO_TO_BATTLE, heroCount - m_SelectList.Count) : CommonConst.EMBATTLE_TIPS_NOT_ENOUGH_5_HERO;
                UIMsgBox uiMsgBox = UIMsgBox.Show(str, CommonConst.TIPS_PROMPT);
                uiMsgBox.SetRightBtnClickedDelegate(RequestCopyBattle);
            }
            else
            {
                // With a full lineup, the fight request goes out at once, with null since no
                // button was clicked.
                RequestCopyBattle(null);
            }
        }

        private void RequestCopyBattle(GameObject btn)
        {
            // The arena copy config supplies the level id used once the fight starts.
            var m_CopyCfg = CopyCfgHelper.Instance.GetCopyCfg(CopyCfgHelper.ARENA);
            var userID = ArenaMgr.instance.GetArenaEnemyUUID();
            var heroIds = new List<BattleCommon.BattleHeroPosition>();
            foreach (var hero in m_SelectList)
            {
                var newHero = new BattleCommon.BattleHeroPosition();
                newHero.heroId = hero.UUID;
                newHero.pos = hero.Position;
                heroIds.Add(newHero);
            }
            //进入战场传递自己的主角HeroId
            NetMsg_Arena.SendMsgArenaFightStart(userID, heroIds, () =>
            {
                // Runs after the fight-start message completes. It clears the battle item, then
                // enters the arena level against the same enemy with this lineup's position key,
                // passing Close as the last callback.
                BattleDataMgr.Instance.SetBattleItem(null);
                var para = new BattleServer.BattleServerPara();
                para.copyId = m_CopyCfg.levelID;
                para.posTypeKey = GetPositionKey();
                para.enemyUserId = userID;
                BattleDataMgr.Instance.RequestEnterBattle(m_CopyCfg, GameSceneType.MainCity, para, Close);
            });
        }

        public override void Close()
        {
            // The base close runs first, then the defence-team sync below, so closing this lineup
            // can send a server request.
            base.Close();
            SetDefTeamWithAtkTeam();
        }

        void SetDefTeamWithAtkTeam()
        {
            List<string> atkTeamArr = CopyUtil.GetLocalTeam(CopyType.COPY_TYPE_ARENA, (int)eOutFitType.CHALLENGER);
            // Acts only when no local challenger team exists. In that case the current selection
            // becomes the defence team both locally and on the server.
            if (atkTeamArr == null)
            {
                tagPlayerData playerData = NSGameData.GameData.MainRole;
                // The capacity assumes exactly one main-role entry in the selection.
                var saveCnt = m_SelectList.Count - 1;
                List<string> defTeam = new List<string>(saveCnt);
                var heroIds = new List<BattleCommon.BattleHeroPosition>(saveCnt);
                foreach(var hero in m_SelectList)
                {
                    if (!playerData.IsMainRole(hero.UUID))
                    {
                        // The local team stores template ids, while the request carries UUIDs and
                        // positions.
                        defTeam.Add(hero.TemplateId);

                        var newHero = new BattleCommon.BattleHeroPosition();
                        newHero.heroId = hero.UUID;
                        newHero.pos = hero.Position;
                        heroIds.Add(newHero);
                    }
                }
                CopyUtil.SetLocalTeam(CopyType.COPY_TYPE_ARENA, (int)eOutFitType.FORMATION, defTeam);
                ArenaService.MsgArenaRequest msgReq = new ArenaService.MsgArenaRequest();
                msgReq.arenaType = ArenaService.eArenaType.CHANGE_HERO;
                msgReq.heroIds.AddRange(heroIds);

                Action<int, int, ArenaService.MsgArenaResponse> callback = null;
                Action<int, string> timeoutCallback = null;

                callback = (cmd, seqID, arg3) =>
                {
                    GameDebug.LogWithFormat(GameDebug.Color.red, "SetDefTeamWithAtkTeam request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);

                    if (arg3 != null)
                    {
                        ArenaMgr.instance.refreshArenaViews(arg3.arenaData.heros);
                        // The lineup closes without saving the defence team again: its own Close
                        // would send this request once more on every response.
                        base.Close();
                        UIManager.Instance.CloseView(ViewID.EmbattleView);
                    }
                };

                RequestSender.SendMessage<ArenaService.MsgArenaRequest, ArenaService.MsgArenaResponse>
                    (
                    (Command)ArenaService.eArenaMsgType.Cmd_Arena, msgReq, callback, timeoutCallback, false);
            }
        }

        public static void ShowArenaView(int score,List<int> list, bool isReward = false)
        {
            // The score view is updated only when Show returns one. The reward popup does not
            // depend on it.
            scoreView = ArenaScoreView.Show();
            if (null != scoreView)
            {
                scoreView.UpdateView(score,list);
            }
            if(isReward)
            {
                getReward();
            }
        }

        private static void getReward()
        {
            // Nothing is shown when there is no config for ScoreId or the reward string is empty.
            var cfg = CONFIG_arena.arenaScore.GetByKey(ScoreId);
            if (cfg == null)
            {
                return;
            }
            string strReward = cfg.reward;
            if (string.IsNullOrEmpty(strReward))
            {
                return;
            }
            var itemInfos = new List<TagItemInfo>();

            // The reward string is comma-separated id_count pairs. For example, "101_5,102_2"
            // yields item 101 x5 and item 102 x2. A pair with no underscore or with non-numeric
            // parts makes the index or int.Parse throw.
            string[] itemInfoStr = strReward.Split(',');
            for (int i = 0, iMax = itemInfoStr.Count(); i < iMax; i++)
            {
                string[] itemStr = itemInfoStr[i].Split('_');
                TagItemInfo itemInfo = new TagItemInfo();
                itemInfo.itemID = int.Parse(itemStr[0]);
                itemInfo.itemNum = int.Parse(itemStr[1]);
                itemInfos.Add(itemInfo);
            }

            ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.arenaScore, itemInfos, true, string.Empty, null, true,new object[1]);
        }
      
    }
}
