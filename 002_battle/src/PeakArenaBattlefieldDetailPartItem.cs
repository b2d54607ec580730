/*
 * Fills one battle row of a peak-arena record detail: the challenger's side on top and the
 * defender's on the bottom, each with win or lose marks, a name, a magic icon, a leader icon and a
 * grid of hero icons. ShowItem stores the row's index, record ID, detail and result, clears
 * m_AllData and then paints the title and both sides. The side painters rebuild m_AllData, keyed
 * by heroId. The check button later sends the record ID and index to the server and uses m_AllData
 * to turn the returned damage values into HurtValue entries for the damage view, so it yields
 * entries only after ShowItem has run.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using CONFIG_role;
using NSGameData;

public class PeakArenaBattlefieldDetailPartItem:MonoBehaviour
{
    private UILabel m_Title;
    private GameObject m_TopMagic;
    private UILabel m_TopPlayerName;
    private GameObject m_TopWinMark;
    private GameObject m_TopLoseMark;
    private UIGrid m_TopGrid;

    private GameObject m_TopPlayerRoot;

    private GameObject m_BottomMagic;
    private UILabel m_BottomPlayerName;
    private GameObject m_BottomWinMark;
    private GameObject m_BottomLoseMark;
    private UIGrid m_BottomGrid;
    private GameObject m_BottomPlayerRoot;
    private GameObject m_CheckBtn;

    /// <summary>
    /// One prefab serves both the leader icon and every hero icon; SetPlayerView and SetHeroView
    /// then scale it to 0.9 and 0.6.
    /// </summary>
    private const string m_IconPath = "Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleHeadIcon.prefab";

    private PeakArenaService.PeakArenaDetailRecord m_CurBattlefieldDetail;
    private uint m_CurRecordID;
    private int m_Index;
    private bool m_Success;
    /// <summary>
    /// Maps each shown heroId to a one-entry dictionary whose bool key is true for a side's leader
    /// (heroData[0]) and false for the other heroes. It is filled with Dictionary.Add, so a heroId
    /// that appears twice across the two sides throws. ClickCheckHurtBtn reads the single entry
    /// back to tell a leader from a hero.
    /// </summary>
    private Dictionary<string, Dictionary<bool,PeakArenaService.PeakArenaHeroData>> m_AllData = new Dictionary<string, Dictionary<bool, PeakArenaService.PeakArenaHeroData>>();

    void Awake()
    {
        m_Title = GameObjectExtension.FindThenScript<UILabel>(gameObject, "Time");
        m_TopMagic = GameObjectExtension.FindCom(gameObject, "TopInfo/Magic");
        m_TopPlayerName = GameObjectExtension.FindThenScript<UILabel>(gameObject, "TopInfo/Name");
        m_TopWinMark = GameObjectExtension.FindCom(gameObject,"TopInfo/Win");
        m_TopLoseMark = GameObjectExtension.FindCom(gameObject, "TopInfo/Fail");
        m_TopGrid = GameObjectExtension.FindThenScript<UIGrid>(gameObject, "TopInfo/Grid");
        m_TopPlayerRoot = GameObjectExtension.FindCom(gameObject, "TopInfo/Head");

        m_BottomMagic = GameObjectExtension.FindCom(gameObject, "BottomInfo/Magic");
        m_BottomPlayerName = GameObjectExtension.FindThenScript<UILabel>(gameObject, "BottomInfo/Name");
        m_BottomWinMark = GameObjectExtension.FindCom(gameObject, "BottomInfo/Win");
        m_BottomLoseMark = GameObjectExtension.FindCom(gameObject,"BottomInfo/Fail");
        m_BottomGrid = GameObjectExtension.FindThenScript<UIGrid>(gameObject, "BottomInfo/Grid");
        m_BottomPlayerRoot = GameObjectExtension.FindCom(gameObject, "BottomInfo/Head");
        m_CheckBtn = GameObjectExtension.FindCom(gameObject, "BtnWatchValue");

        // The handler reads m_CurRecordID and m_Index at click time, so it asks about the row last
        // passed to ShowItem.
        UIEventListener.Get(m_CheckBtn).onClick = (a) =>
        {
            ClickCheckHurtBtn();
        };
    }

    private void ClickCheckHurtBtn()
    {
        // Asks the server for the damage of battle m_Index in record m_CurRecordID. The callback
        // matches each returned value to the hero data stored by ShowItem and drops any heroId
        // that is not in m_AllData.
        PeakArena.PeakArenaDataMgr.NetMsg_PeakArena.SendGetBattlefileHurt(m_CurRecordID, m_Index, (msg) => {
            List<HurtValue> values = new List<HurtValue>();
            var hurtRecord = msg.hurtDetail;
            if (null != hurtRecord)
            {
                if (null != hurtRecord.myHurtValue)
                { 
                    for (var i = 0; i < hurtRecord.myHurtValue.Count; i++)
                    {
                        var myHurt = hurtRecord.myHurtValue[i];
                        if (m_AllData.ContainsKey(myHurt.heroId))
                        {
                            // Each stored value holds exactly one entry, so a single MoveNext
                            // lands on it; its Key says whether this hero is the leader.
                            var enumerator = m_AllData[myHurt.heroId].GetEnumerator();
                            enumerator.MoveNext();
                            var item = enumerator.Current;
                            HurtValue cur = new HurtValue();
                            cur.value = (float)myHurt.value;
                            cur.uuid = myHurt.heroId;
                            // Built as the modelId followed by "_1", e.g. modelId 1203 gives
                            // "1203_1". SetPlayerView uses the same key form for its fallback
                            // config lookup.
                            cur.roleId = string.Format("{0}_1", item.Value.modelId);
                            // Values from myHurtValue go to the left camp. The enemy loop below
                            // mirrors this block but uses the Enemy camp.
                            cur.m_Camp = BattleCommon.ePlayerCamp.LEFTCAMP;
                            cur.level = (int)item.Value.level;
                            cur.quality = item.Value.qualityId;
                            cur.starlevel = (int)item.Value.starLv;
                            // Leaders become MAINPLAYER, which the comparison below moves to the
                            // front of the list.
                            if (item.Key)
                            {
                                cur.m_PlayerType = BattleCommon.ePlayerType.MAINPLAYER;
                            }
                            else
                            {
                                cur.m_PlayerType = BattleCommon.ePlayerType.E_TYPE_HERO;
                            }
                            values.Add(cur);
                        }     
                    }
                }
                if (null != hurtRecord.enemyHurtValue)
                {
                    for (var i = 0; i < hurtRecord.enemyHurtValue.Count; i++)
                    {
                        var enemyHurt = hurtRecord.enemyHurtValue[i];
                        if (m_AllData.ContainsKey(enemyHurt.heroId))
                        {
                            var enumerator = m_AllData[enemyHurt.heroId].GetEnumerator();
                            enumerator.MoveNext();
                            var item = enumerator.Current;
                            HurtValue cur = new HurtValue();
                            cur.value = (float)enemyHurt.value;
                            cur.uuid = enemyHurt.heroId;
                            cur.roleId = string.Format("{0}_1", item.Value.modelId);
                            cur.m_Camp = BattleCommon.ePlayerCamp.Enemy;
                            cur.level = (int)item.Value.level;
                            cur.quality = item.Value.qualityId;
                            cur.starlevel = (int)item.Value.starLv;
                            if (item.Key)
                            {
                                cur.m_PlayerType = BattleCommon.ePlayerType.MAINPLAYER;
                            }
                            else
                            {
                                cur.m_PlayerType = BattleCommon.ePlayerType.E_TYPE_HERO;
                            }
                            values.Add(cur);
                        }
                    }
                }
            }

            // Orders MAINPLAYER entries before all others and treats two entries of the same group
            // as equal. List.Sort is not stable, so the order inside each group may change.
            System.Comparison<HurtValue> playerFirst = (v1, v2) =>
            {
                //玩家放在最前面
                if (v1.m_PlayerType == BattleCommon.ePlayerType.MAINPLAYER && v2.m_PlayerType == BattleCommon.ePlayerType.MAINPLAYER)
                { return 0; }
                if (v1.m_PlayerType != BattleCommon.ePlayerType.MAINPLAYER && v2.m_PlayerType == BattleCommon.ePlayerType.MAINPLAYER)
                { return 1; }
                if (v1.m_PlayerType == BattleCommon.ePlayerType.MAINPLAYER && v2.m_PlayerType != BattleCommon.ePlayerType.MAINPLAYER)
                { return -1; }
                return 0;
            };
            values.Sort(playerFirst);
            // If hurtDetail was null or nothing matched, an empty list is still passed on.
            HurtInfoLogic.ShowPVPViewWithHurtValues(values);
        });
    }

    /// <summary>
    /// The painters read success relative to whichever side's leader heroId equals the main role's
    /// UUID.
    /// </summary>
    public void ShowItem(int index, uint recordId, PeakArenaService.PeakArenaDetailRecord detail, bool success)
    {
        m_Success = success;
        m_Index = index;
        m_CurRecordID = recordId;
        m_CurBattlefieldDetail = detail;
        // Cleared before painting because ShowTopInfo and ShowBottomInfo Add every heroId again.
        // On a reused row, the keys left from the last call would otherwise make Add throw.
        m_AllData.Clear();
        ShowTitle();
        ShowTopInfo();
        ShowBottomInfo();
    }

    private void ShowTitle()
    {
        // Config text 707 serves as a format string for the 1-based battle number, so index 0
        // shows as 1.
        m_Title.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("707").Text, m_Index + 1);
    }

    private void ShowTopInfo()
    {
        // The marks depend on whether the challenger's leader is the main role. With m_Success
        // true and the main role as defender, the top shows Fail and ShowBottomInfo shows Win for
        // the bottom.
        if (m_CurBattlefieldDetail.challenger.heroData[0].heroId == GameData.MainRole.UUID)
        {
            m_TopLoseMark.SetActive(!m_Success);
            m_TopWinMark.SetActive(m_Success);
        }
        else
        {
            m_TopLoseMark.SetActive(m_Success);
            m_TopWinMark.SetActive(!m_Success);
        }

        m_TopPlayerName.text = m_CurBattlefieldDetail.challenger.name;
        SetMagicView(m_TopMagic, m_CurBattlefieldDetail.challenger.magicData);

        // The leader icon is created once under the head root and found by name on later calls, so
        // repeated ShowItem calls reuse it.
        var topPlayer = GameObjectExtension.FindCom(m_TopPlayerRoot, "TopPlayer");
        GameObject topPlayerGo;
        if (null == topPlayer)
        {
            topPlayerGo = AssetManager.Instance.LoadRes(m_IconPath, typeof(GameObject), false) as GameObject;
            topPlayer = GameUtil.AddChild(m_TopPlayerRoot, topPlayerGo);
            topPlayer.name = "TopPlayer";
        }
        var playerData = m_CurBattlefieldDetail.challenger.heroData[0];
        SetPlayerView(topPlayer, playerData);
        var leaderItem = new Dictionary<bool, PeakArenaService.PeakArenaHeroData>();
        leaderItem.Add(true, playerData);
        m_AllData.Add(playerData.heroId, leaderItem);

        // Starts at 1 because heroData[0] is the leader shown above. Hero i goes in a child named
        // TopHero_i, which is created the first time it is needed and reused afterwards.
        for (var i = 1; i < m_CurBattlefieldDetail.challenger.heroData.Count; i++)
        {
            var topHeroName = string.Format("TopHero_{0}", i);
            var topHeroGo = GameObjectExtension.FindCom(m_TopGrid.gameObject, topHeroName);
            GameObject topHeroPrefab;
            if (null == topHeroGo)
            {
                topHeroPrefab = AssetManager.Instance.LoadRes(m_IconPath, typeof(GameObject), false) as GameObject;
                topHeroGo = GameUtil.AddChild(m_TopGrid.gameObject, topHeroPrefab);
                topHeroGo.name = topHeroName;
            }

            topHeroGo.SetActive(true);
            var heroData = m_CurBattlefieldDetail.challenger.heroData[i];
            SetHeroView(topHeroGo, heroData);
            var item = new Dictionary<bool, PeakArenaService.PeakArenaHeroData>();
            item.Add(false, heroData);
            m_AllData.Add(heroData.heroId, item);
        }
        // Hides slots left over from a larger earlier team. With 4 existing children (TopHero_1 to
        // TopHero_4) and a new heroData count of 3, n runs from 3 to 4 and hides TopHero_3 and
        // TopHero_4. Names with no matching child are skipped.
        for (int j = m_TopGrid.transform.childCount, n = m_CurBattlefieldDetail.challenger.heroData.Count; n < j + 1; n++)
        {
            var hideHeroName = string.Format("TopHero_{0}", n);
            var hideHeroGo = GameObjectExtension.FindCom(m_TopGrid.gameObject, hideHeroName);
            if (null != hideHeroGo)
            {
                hideHeroGo.SetActive(false);
            }
        }
        // Asks the grid to lay out its children again after slots were shown or hidden.
        m_TopGrid.repositionNow = true;
    }

    /// <summary>
    /// Mirrors ShowTopInfo for the defender, using the names BottomPlayer and BottomHero_i under
    /// the bottom roots and the same leader-first rules for m_AllData.
    /// </summary>
    private void ShowBottomInfo()
    {
        if (m_CurBattlefieldDetail.defender.heroData[0].heroId == GameData.MainRole.UUID)
        {
            m_BottomLoseMark.SetActive(!m_Success);
            m_BottomWinMark.SetActive(m_Success);
        }
        else
        {
            m_BottomLoseMark.SetActive(m_Success);
            m_BottomWinMark.SetActive(!m_Success);
        }
        m_BottomPlayerName.text = m_CurBattlefieldDetail.defender.name;
        SetMagicView(m_BottomMagic, m_CurBattlefieldDetail.defender.magicData);
        var bottomPlayer = GameObjectExtension.FindCom(m_BottomPlayerRoot, "BottomPlayer");
        GameObject bottomPlayerGo;
        if (null == bottomPlayer)
        {
            bottomPlayerGo = AssetManager.Instance.LoadRes(m_IconPath, typeof(GameObject), false) as GameObject;
            bottomPlayer = GameUtil.AddChild(m_BottomPlayerRoot, bottomPlayerGo);
            bottomPlayer.name = "BottomPlayer";
        }
        var playerData = m_CurBattlefieldDetail.defender.heroData[0];
        SetPlayerView(bottomPlayer, playerData);
        var leaderItem = new Dictionary<bool, PeakArenaService.PeakArenaHeroData>();
        leaderItem.Add(true, playerData);
        m_AllData.Add(playerData.heroId, leaderItem);

        for (var i = 1; i < m_CurBattlefieldDetail.defender.heroData.Count; i++)
        {
            var bottomHeroName = string.Format("BottomHero_{0}", i);
            var bottomHeroGo = GameObjectExtension.FindCom(m_BottomGrid.gameObject, bottomHeroName);
            GameObject bottomHeroPrefab;
            if (null == bottomHeroGo)
            {
                bottomHeroPrefab = AssetManager.Instance.LoadRes(m_IconPath, typeof(GameObject), false) as GameObject;
                bottomHeroGo = GameUtil.AddChild(m_BottomGrid.gameObject, bottomHeroPrefab);
                bottomHeroGo.name = bottomHeroName;
            }
            
            bottomHeroGo.SetActive(true);
            var heroData = m_CurBattlefieldDetail.defender.heroData[i];
            SetHeroView(bottomHeroGo, m_CurBattlefieldDetail.defender.heroData[i]);
            var item = new Dictionary<bool,PeakArenaService.PeakArenaHeroData>();
            item.Add(false,heroData);
            m_AllData.Add(heroData.heroId, item);
        }
        for(int j = m_BottomGrid.transform.childCount, n = m_CurBattlefieldDetail.defender.heroData.Count; n < j + 1; n++)
        {
            var hideHeroName = string.Format("BottomHero_{0}", n);
            var hideHeroGo = GameObjectExtension.FindCom(m_BottomGrid.gameObject, hideHeroName);
            if(null != hideHeroGo)
            {
                hideHeroGo.SetActive(false);
            }
        }
        m_BottomGrid.repositionNow = true;
    }

    private void SetPlayerView(GameObject player, PeakArenaService.PeakArenaHeroData data)
    {
        // Leader icons are shown at 0.9 scale, larger than the 0.6 that SetHeroView uses.
        player.transform.localScale = Vector3.one * 0.9f;
        var careerIcon = player.FindThenScript<UISprite>("CareerIcon");
        var level = player.FindThenScript<UILabel>("Level");
        var quality = player.FindThenScript<UISprite>("Quality");
        var icon = player.FindCom("Icon");
        var stars = player.FindThenScript<UIGrid>("Stars");

        level.text = "LV." + data.level;
        quality.spriteName = SpriteUtil.GetHeroQuality(data.qualityId);
        // Looks the role up by modelId. If that finds nothing or gives modelId 0, it retries with
        // the key modelId plus "_1", and it loads the head icon only when a config was found.
        var roleCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelId(data.modelId.ToString());
        if(roleCfg == null || roleCfg.modelId == 0)
        {
            roleCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(data.modelId + "_1");
        }
        if(roleCfg!=null)
        {
            GameUtil.LoadHeadIcon(icon, roleCfg.battleIcon, ViewID.Invaild);
        }
        
        // starLv is passed as both star arguments.
        PartStar.UpdateStarShow(stars, (int)data.starLv, (int)data.starLv, EStarSizeType.STAR_MIDDLE);
    }

    private void SetHeroView(GameObject hero, PeakArenaService.PeakArenaHeroData data)
    {
        // Unlike SetPlayerView, this looks the role up only by modelId, with no fallback key.
        hero.transform.localScale = Vector3.one * 0.6f;
        var careerIcon = hero.FindThenScript<UISprite>("CareerIcon");
        var level = hero.FindThenScript<UILabel>("Level");
        var quality = hero.FindThenScript<UISprite>("Quality");
        var icon = hero.FindCom("Icon");
        var stars = hero.FindThenScript<UIGrid>("Stars");

        level.text = "LV." + data.level;
        quality.spriteName = SpriteUtil.GetHeroQuality(data.qualityId);
        var roleCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelId(data.modelId.ToString());
        GameUtil.LoadHeadIcon(icon, roleCfg.battleIcon, ViewID.Invaild);
        PartStar.UpdateStarShow(stars, (int)data.starLv, (int)data.starLv, EStarSizeType.STAR_MIDDLE);
    }

    private void SetMagicView(GameObject magic, PeakArenaService.PeakArenaMagicData data)
    {
        var levelLabel = magic.FindThenScript<UILabel>("level");
        // The label is config text 708 followed directly by the magic level.
        levelLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("708").Text + data.level;
        var icon = magic.FindThenScript<UITexture>("icon/icon");
        // The magic's modelId is used as an item config ID, and the result is read as a MagicCfg
        // for its icon.
        var cfg = ItemCfgHelper.instance.GetConfig((int)data.modelId) as MagicCfg;
        GameUtil.LoadHeadIcon(icon, cfg.icon, ViewID.Invaild);
    }
}
