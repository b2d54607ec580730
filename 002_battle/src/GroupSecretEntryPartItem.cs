/*
 * Drives one secret-realm slot card in a grid, picking one of four visual states from a
 * SecretBaseInfoDetail. ShowItem hides all four states first. It then shows one: VIP-locked, ready
 * to search, exploring (with defender heads, background and hero animations and a GroupSecretCD
 * countdown), or finished (claim reward). The owning view must call SetCurPos before ShowItem,
 * because the title, the search red point and the position-keyed lookups all use curPos. Clicks on
 * each state route to the realm logic singletons. Claiming a reward shows a reward popup whose
 * confirm button refetches the main view data from the server.
 */
using UnityEngine;
using NSGameData;
using System.Collections.Generic;
using System;

public class GroupSecretEntryPartItem : MonoBehaviour
{
    /// <summary>
    /// Set only by ShowItem; until then it is null, and the click handlers and reward display
    /// dereference it without checks.
    /// </summary>
    private SecretBaseInfoDetail curData;

    private GameObject stateOne;
    private GameObject stateTwo;
    private GameObject stateThree;
    private GameObject stateFour;
    private UILabel titleLabel;
    private UILabel desLabel;
    //多个头像的table
    private GameObject headTableObject;
    //背景播放器
    private GroupSecretEntryBgPlay bgPlayComponent;
    //武将运动特效播放
    private GroupSecretEntryHeroPlay heroPlayComponent;
    //当前位置
    private int curPos;
    //闪光
    private GameObject addEffect;
    private GameObject maskObj;

    //红点提醒
    private GameObject redPointSearch;
    //红点
    private GameObject redPointReward;

    /// <summary>
    /// Format strings read once from the text config when the class is first used; each is later
    /// filled through string.Format, so their placeholder counts must match the arguments passed
    /// below.
    /// </summary>
    private static string LEFTTIME = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("620").Text;
    private static string VIPOPEN = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("621").Text;
    private static string CLICKSEARCH = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("622").Text;
    private static string CLICKGETREWARD = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("623").Text;
    private static string WITHTEAM = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("624").Text;
    private static string WITHOUTTEAM = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("625").Text;

    //设置位置
    public void SetCurPos(int pos)
    {
        this.curPos = pos;
        // Forces a resync of the search red point so RedPointSearchEvtRece re-evaluates using the
        // new position as its id.
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_ADVENTURE);
    }

    //获得位置
    public int GetCurPos()
    {
        return this.curPos;
    }

    void Awake()
    {
        GameObject root = gameObject;
        stateOne = root.FindCom("Scroll View/NotOpen");
        stateTwo = root.FindCom("Scroll View/Explore");
        addEffect = stateTwo.FindCom("effect");
        stateThree = root.FindCom("Scroll View/InExploration");
        stateFour = root.FindCom("Scroll View/Receive");
        headTableObject = root.FindCom("Scroll View/InExploration/HeadTable");
        titleLabel = root.FindThenScript<UILabel>("Scroll View/Title");
        desLabel = root.FindThenScript<UILabel>("Scroll View/Tips");
        bgPlayComponent = root.FindCom("Scroll View/Background/Bgs").AddComponent<GroupSecretEntryBgPlay>();
        stateThree.SetActive(true);  //设置为active，AddComponent才起作用
        heroPlayComponent = root.FindCom("Scroll View/InExploration").AddComponent<GroupSecretEntryHeroPlay>();

        maskObj = root.FindCom("Scroll View/mask");

        redPointSearch = root.FindCom("Scroll View/HotPointSearch");
        redPointReward = root.FindCom("Scroll View/HotPointReward");

        UIEventListener.Get(stateOne).onClick = delegate(GameObject a)
        {
            StateOneEvent();
        };
        UIEventListener.Get(stateTwo).onClick = delegate(GameObject a)
        {
            StateTwoEvent();
        };
        UIEventListener.Get(stateThree).onClick = delegate(GameObject a)
        {
            StateThreeEvent();
        };
        UIEventListener.Get(stateFour).onClick = delegate(GameObject a)
        {
            StateFourEvent();
        };

        // Both red point listeners are tied to this card's gameObject; the search one is keyed by
        // position, the reward one by the realm's data id.
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_ADVENTURE, this.gameObject, RedPointSearchEvtRece);
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_RES_REWARD, this.gameObject, RedPointRewardEvtRece);
    }

    //根据红点变化更新视图
    private void RedPointSearchEvtRece(InterLayer.RedPointNode node)
    {
        // The search red point is looked up by slot position as a string, e.g. position 2 checks
        // id "2".
        bool show = node.IsShowWithId(this.curPos.ToString());
        this.redPointSearch.SetActive(show);
    }

    //根据红点变化更新视图
    private void RedPointRewardEvtRece(InterLayer.RedPointNode node)
    {
        bool show = false;
        // A card with no data yet, or a slot not yet searched, never shows the reward red point.
        if (this.curData == null || this.curData.secretData == null)
        {
            show = false;
        }
        else
        {
            show = node.IsShowWithId(this.curData.secretData.Id);
        }

        this.redPointReward.SetActive(show);
    }

    #region 界面点击事件


    //状态1的点击事件
    private void StateOneEvent()
    {
        // Locked slot: the tip repeats the required VIP level, which is the same text ShowItem
        // wrote into the description label.
        UIMsgTips.Show(string.Format(VIPOPEN, curData.vipOpenLevel));
    }

    //状态2的点击事件
    private void StateTwoEvent()
    {
        GroupSecretResLogic.Instance.ShowResView(curPos);
    }

    //状态3的点击事件
    private void StateThreeEvent()
    {
        GroupSecretLogic.Instance.ShowView(curData.secretData, false);
    }

    //状态4的点击事件
    private void StateFourEvent()
    {
        GroupSecretLogic.Instance.GainReward(curData.secretData.Id, this.ShowRewardNumbers);
    }

    //初始化防守阵容
    private void InitDefenderInfo(out int count)
    {
        // Fills the three head slots in HeadTable from the realm's DefendMap, which uses keys 1 to
        // 3, and reports in count how many defenders were shown.
        SecretTeamInfoSynData item = SecretTeamInfoSynDataHolder.Instance.GetSecretTeamInfoData(curData.secretData.Id);

        count = 0;
        if (item == null)
        {
            // With no team data, count stays 0 and the head slots keep whatever they showed
            // before.
            GameDebug.LogError("秘境防守界面，防守队伍是空的");
            count = 0;
            return;
        }


        // The first pass only counts the defenders present; findItem ends up holding the one with
        // the highest key found.
        int defendCount = 0;
        DefendUserInfoSynData findItem = null;

        if (item.DefendMap.ContainsKey(1))
        {
            findItem = item.DefendMap[1];
            defendCount++;
        }

        if (item.DefendMap.ContainsKey(2))
        {
            findItem = item.DefendMap[2];
            defendCount++;
        }

        if (item.DefendMap.ContainsKey(3))
        {
            findItem = item.DefendMap[3];
            defendCount++;
        }

        // With zero, two or three defenders, each key maps to its own slot, Hero_01 to Hero_03,
        // and missing keys hide their slot.
        if (defendCount != 1)
        {
            if (item.DefendMap.ContainsKey(1))
            {
                DefendUserInfoSynData tmp = item.DefendMap[1];
                string str = "Hero_01";
                UpdateShowHero(tmp, str, true);
                count++;
            }
            else
            {
                string str = "Hero_01";
                UpdateShowHero(null, str, false);
            }

            if (item.DefendMap.ContainsKey(2))
            {
                DefendUserInfoSynData tmp = item.DefendMap[2];
                string str = "Hero_02";
                UpdateShowHero(tmp, str, true);
                count++;
            }
            else
            {
                string str = "Hero_02";
                UpdateShowHero(null, str, false);
            }

            if (item.DefendMap.ContainsKey(3))
            {
                DefendUserInfoSynData tmp = item.DefendMap[3];
                string str = "Hero_03";
                UpdateShowHero(tmp, str, true);
                count++;
            }
            else
            {
                string str = "Hero_03";
                UpdateShowHero(null, str, false);
            }
        }
        else
        {
            // A lone defender is always centred in Hero_02 whatever its key; for example, with
            // only key 3 present, Hero_02 shows that defender and slots 1 and 3 are hidden.
            count = 1;
            string str = "Hero_01";
            UpdateShowHero(null, str, false);

            str = "Hero_02";
            UpdateShowHero(findItem, str, true);

            str = "Hero_03";
            UpdateShowHero(null, str, false);
        }
    }

    //更新头像
    //show为false时，就set这个item不激活
    private void UpdateShowHero(DefendUserInfoSynData data, string objName, bool show)
    {
        string str = objName;
        if (show == true)
        {
            // When show is true the slot object and data must exist, since both are used without a
            // null check; hiding tolerates a missing slot.
            GameObject tmpObj = headTableObject.FindCom(str);
            tmpObj.SetActive(true);
            CONFIG_setting.headCfg headItem = HeadCfgHelper.GetHeadCfgByImageId(data.TeamInfo.HeadImageId);
            Texture2D tmpTex = AssetManager.Instance.LoadRes(headItem.spriteName + ".png", typeof(Texture2D)) as Texture2D;
            // Both child icons of the slot get the same head texture loaded from the head config's
            // sprite name.
            UITexture leaceTex = tmpObj.FindThenScript<UITexture>("1/Hero_01/icon");
            UITexture rightTex = tmpObj.FindThenScript<UITexture>("2/Hero_01/icon");
            leaceTex.mainTexture = tmpTex;
            rightTex.mainTexture = tmpTex;
        }
        else
        {
            GameObject tmpObj = headTableObject.FindCom(str);
            if (null != tmpObj)
            {
                tmpObj.SetActive(false);
            }
        }
    }

    //显示奖励的数字
    private void ShowRewardNumbers()
    {
        // Builds the reward list from the realm's four gain fields and adds only the ones that are
        // positive, so a zero or negative amount never appears in the popup.
        List<TagItemInfo> tag = new List<TagItemInfo>();
        GroupSecretResourceCfg secretCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(curData.secretData.CfgId.ToString());

        TagItemInfo dropDiamond = new TagItemInfo(2, curData.secretData.DropDiamond);
        TagItemInfo getGe = new TagItemInfo(806004, curData.secretData.GetGE);
        TagItemInfo getGs = new TagItemInfo(806003, curData.secretData.GetGS);
        TagItemInfo getRes = new TagItemInfo(secretCfg.Reward, curData.secretData.GetRes);

        if (curData.secretData.DropDiamond > 0)
            tag.Add(dropDiamond);
        if (curData.secretData.GetGE > 0)
            tag.Add(getGe);
        if (curData.secretData.GetGS > 0)
            tag.Add(getGs);
        if (curData.secretData.GetRes > 0)
            tag.Add(getRes);

        int tagInt = 13;
        // Items are passed through the shared merge helper before display.
        List<TagItemInfo> items = UIMagicFamChestLogic.MergeTagItemInfoData(tag);
        bool isCanDoubleClick = true;
        string doubleClickTips = "";


        System.Action confirmCallback = null;
        if (null == confirmCallback)
        {
            // Confirming the popup refetches the main view info from the server and, once it
            // arrives, fires the entry view update, which redraws every card including this one.
            confirmCallback = delegate
            {
                GroupSecretEntryLogic.Instance().GetMainViewInfoFromServer
                (
                  delegate
                  {
                      GroupSecretEntryLogic.Instance().UpdateViewDataAndFire();
                  }
                );
            };
        }


        ShowRewardLogic.ShowRewardView((CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID)tagInt, items, isCanDoubleClick, doubleClickTips, confirmCallback);
    }

    //根据数据实例化item
    public void ShowItem(SecretBaseInfoDetail data)
    {

        // Every call resets the card: all four state objects are hidden and the three backgrounds
        // are set to the placeholder texture before one state is chosen.
        int realPos = this.curPos;
        stateOne.SetActive(false);
        stateTwo.SetActive(false);
        stateThree.SetActive(false);
        stateFour.SetActive(false);


        //背景设置为"？"
        string bgTexPath = "Assets/Textures/UI/SmallTex/Group/GroupSecretNot.png";
        bgPlayComponent.gameObject.FindThenScript<UITexture>("Bg1").mainTexture = AssetManager.Instance.LoadRes(bgTexPath, typeof(Texture2D)) as Texture2D;
        bgPlayComponent.gameObject.FindThenScript<UITexture>("Bg2").mainTexture = AssetManager.Instance.LoadRes(bgTexPath, typeof(Texture2D)) as Texture2D;
        bgPlayComponent.gameObject.FindThenScript<UITexture>("Bg3").mainTexture = AssetManager.Instance.LoadRes(bgTexPath, typeof(Texture2D)) as Texture2D;

        // Any countdown component left over from an earlier exploring state is disabled before the
        // new state is applied.
        GroupSecretCD cdComponet = this.desLabel.gameObject.GetComponent<GroupSecretCD>();
        if (null != cdComponet)
        {
            cdComponet.enabled = false;
        }

        this.curData = data;

        int playerVipLevel = NSGameData.GameData.MainRole.Vip;
        // Order of checks matters: the VIP lock wins even if realm data exists, then a missing
        // realm means the slot can be searched.
        if (curData.vipOpenLevel > playerVipLevel)
        {
            desLabel.text = string.Format(VIPOPEN, curData.vipOpenLevel);
            titleLabel.text = string.Format(WITHOUTTEAM, realPos);
            stateOne.SetActive(true);

            // The locked and search states stop the background and hero animations and return
            // early, so the reward red point resync at the end runs only for slots with realm
            // data.
            bgPlayComponent.ResetPlayBg();
            heroPlayComponent.ResetPlayAnim();
            return;
        }
        else if (curData.secretData == null)
        {
            desLabel.text = CLICKSEARCH;
            titleLabel.text = string.Format(WITHOUTTEAM, realPos);
            stateTwo.SetActive(true);
            addEffect.SetActive(true);

            bgPlayComponent.ResetPlayBg();
            heroPlayComponent.ResetPlayAnim();
            return;
        }

        else if (curData.secretData != null)
        {
            // A realm in progress or finished swaps the placeholder backgrounds for the configured
            // run background and shows the realm name with the position in the title.
            GroupSecretResourceCfg secretCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(curData.secretData.CfgId.ToString());
            bgPlayComponent.gameObject.FindThenScript<UITexture>("Bg1").mainTexture = AssetManager.Instance.LoadRes(secretCfg.RunBg, typeof(Texture2D)) as Texture2D;
            bgPlayComponent.gameObject.FindThenScript<UITexture>("Bg2").mainTexture = AssetManager.Instance.LoadRes(secretCfg.RunBg, typeof(Texture2D)) as Texture2D;
            bgPlayComponent.gameObject.FindThenScript<UITexture>("Bg3").mainTexture = AssetManager.Instance.LoadRes(secretCfg.RunBg, typeof(Texture2D)) as Texture2D;

            titleLabel.text = string.Format(WITHTEAM, secretCfg.Name, realPos);

            if (curData.secretData.IsFinish == true)
            {
                desLabel.text = CLICKGETREWARD;

                bgPlayComponent.ResetPlayBg();
                heroPlayComponent.ResetPlayAnim();

                stateFour.SetActive(true);
            }
            else
            {
                stateThree.SetActive(true);
                int playerCount;
                // The number of defenders shown decides how many heroes the running animation
                // plays; the replay and stop callbacks restart or stop the scrolling background
                // along with it.
                this.InitDefenderInfo(out playerCount);

                bgPlayComponent.StartPlayBg();
                heroPlayComponent.StartPlayAnim(data.secretData.CfgId, playerCount, this.HeroPlayReplay, this.HeroPlayStop);


                // Elapsed time is server time minus creation time, both in milliseconds, divided
                // down to whole seconds.
                int count = (int)((TimeUtil.GetServerTime() - curData.secretData.CreatTime) / 1000L);
                // Example: NeedTime 30 minutes is 1800 seconds; after 600 seconds elapsed, 1200
                // remain; past the deadline the value clamps to 0.
                int needTime = Mathf.Max(0, secretCfg.NeedTime * 60 - count);//乘以60转换为秒      
                GroupSecretCD cdCom = this.desLabel.gameObject.ReuseOrAdd<GroupSecretCD>();
                // The extra second is added because GroupSecretCD reports 0 on a tick and only
                // ends on the tick after; the existing component on the label is reused, and its
                // previous countdown is cancelled.
                cdCom.ResetCDTime(needTime + 1, InCDEvent, EndCDEvent);
            }
        }

        // Triggers a reward red point resync now that curData.secretData is set, so
        // RedPointRewardEvtRece can match this realm's id.
        InterLayer.RedPointDataSync.Instance.ManualSyncWithType(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_RES_REWARD);
    }

    /// <summary>
    /// Cancels the label's countdown, adding the component first if it is not already there.
    /// </summary>
    private void Disable()
    {
        GroupSecretCD cdCom = this.desLabel.gameObject.ReuseOrAdd<GroupSecretCD>();
        if (null != cdCom)
        {
            cdCom.CancelTimer();
        }
    }

    private void HeroPlayStop()
    {
        bgPlayComponent.StopPlayBg();
    }

    private void HeroPlayReplay()
    {
        bgPlayComponent.StartPlayBg();
    }

    /// <summary>
    /// Writes the remaining time into the description label as hours, minutes and seconds, each
    /// padded to two digits.
    /// </summary>
    private void InCDEvent(int cdSecond)
    {
        TimeSpan ts = new TimeSpan(0, 0, cdSecond);
        // Under 10 hours the days part is 0, so Hours alone is the total; from 10 hours on, days
        // are folded into hours, e.g. 90000 seconds gives 25, while 3725 seconds gives 01, 02, 05.
        string hour = ts.TotalHours < 10 ? "0" + ts.Hours : (ts.Days * 24 + ts.Hours).ToString();
        string minute = ts.Minutes < 10 ? "0" + ts.Minutes : ts.Minutes.ToString();
        string seconds = ts.Seconds < 10 ? "0" + ts.Seconds : ts.Seconds.ToString();
        string resutl = string.Format(LEFTTIME, hour, minute, seconds);

        desLabel.text = resutl;
    }

    /// <summary>
    /// When the countdown ends, the whole entry view is refreshed so this card can move to its
    /// finished state.
    /// </summary>
    private void EndCDEvent()
    {
        GroupSecretEntryLogic.Instance().UpdateViewDataAndFire();
    }

    #endregion


    //隐藏闪光
    public void HideAddEffect()
    {
        this.addEffect.SetActive(false);
    }

    //禁止点击事件
    public void DisableClickEvent()
    {
        this.maskObj.SetActive(true);
    }

    //激活点击事件
    public void EnableClickEvent()
    {
        this.maskObj.SetActive(false);
    }
}
