/*
 * Static helpers for the group competition screens. They provide prefab paths and tip texts read
 * from the CodeChinese config, parse reward and ranking strings, map match status or rank to
 * display texts and sprite names, and build lineup and team data from the main role's saved
 * formation. Random test data builders also live here. The tip strings are read once, during
 * static initialization of the class, so they keep whatever the config returned at that moment.
 */
using System;
using System.Collections.Generic;
using System.Text;
using groupCompetition;
using NSGameData;
using UnityEngine;
using Object = UnityEngine.Object;

public class GCompUtil
{
    //所有公共资源路径，按照功能模块分组
    public const string auditionItemPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_AuditionItem.prefab";
    public const string teamItemPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_TeamItem.prefab";
    public const string onlineMemberPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_OnLineItem.prefab";
    public const string liveMsgPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_LiveItems.prefab";
    public const string rewardPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_GCRewardItem.prefab";
    public const string rewardLeftPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_RewardLeft.prefab";
    public const string groupRankPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_GCRankItem.prefab";
    public const string guessItemPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_GuessItem.prefab";
    public const string personalRankPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_PersonalRank.prefab";
    public const string matchItemPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_MatchItem.prefab";
    public const string prepareLiveMsgPath = "Assets/UIPrefab/MainCity/GroupCompetition/Part_PrepareLiveItem.prefab";
    /// <summary>
    /// Identifier string for live messages; it is not a prefab path.
    /// </summary>
    public const string identityLiveMsg = "liveMsg";

    //tips
    public static string rewardScore = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("467").Text;
    public static string rewardContinueWin = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("468").Text;
    public static string rewardKill = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("469").Text;
    public static string rewardGroupRank = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("470").Text;
    public static string rewardChampion = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("471").Text;
    public static string serverError = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("472").Text;
    public static string notStart = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("244").Text;
    public static string stopIntoPrepationScene = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("473").Text;
    public static string matchFinish = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("474").Text;
    public static string noMatch = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("475").Text;
    public static string autoPromotion = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("476").Text;
    public static string createTeamFail = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("477").Text;
    public static string inviteSucc = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("478").Text;
    public static string quitTeam = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("479").Text;
    public static string waitPrepare = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("480").Text;
    public static string hasPrepare = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("481").Text;
    public static string receSucce = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("482").Text;
    public static string quitMatch = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("483").Text;
    public static string teamNotFull = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("484").Text;
    public static string matchSucc = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("485").Text;
    public static string kickByTeam = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("486").Text;
    public static string kickAsk = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("487").Text;
    public static string succGuess = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("488").Text;
    public static string noLastSessionData = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("489").Text;
    public static string cannotRandomMatch = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("490").Text;
    public static string cannotCreateTeam = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("491").Text;
    public static string cannotSingleMatch = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("492").Text;
    public static string hasTeam = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("493").Text;
    public static string memberCannotInvite = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("494").Text;
    public static string emailTips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("495").Text;
    public static string toGroupCompetetion = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("496").Text;
    public static string noGroup = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("497").Text;

    /// <summary>
    /// Adds a GCompMainIcon to the object and initialises it straight away, so the caller gets a
    /// ready component without waiting for Unity's lifecycle.
    /// </summary>
    public static void AddComponent(GameObject obj)
    {
        GCompMainIcon mainGCom = obj.AddComponent<GCompMainIcon>();
        mainGCom.InitComponent();
    }

    /// <summary>
    /// Looks up the head config for the id and falls back to image id "10001" when that lookup
    /// fails. If both lookups fail it returns null. Otherwise it loads "&lt;spriteName&gt;.png" as
    /// a Texture2D.
    /// </summary>
    public static Texture LoadPlayerHeadIcon(string iconId)
    {
        var headCfg = HeadCfgHelper.GetHeadCfgByImageId(iconId);

        //找不到头像用默认头像
        if (headCfg == null)
        {
            headCfg = HeadCfgHelper.GetHeadCfgByImageId("10001");
        }

        if (headCfg == null)
        {
            Log(string.Format("找不到头像配置,ID:{0}", iconId));
            return null;
        }

        var tex = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D), false) as Texture2D;
        return tex;
    }

    /// <summary>
    /// Uses the same fallback id as LoadPlayerHeadIcon but has no null check on the config before
    /// reading spriteName.
    /// </summary>
    public static Texture LoadDefaultPlayerHeadIcon()
    {
        var headCfg = HeadCfgHelper.GetHeadCfgByImageId("10001");
        var tex = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D), false) as Texture;
        return tex;
    }

    /// <summary>
    /// Parses "id_count" pairs joined by ';', for example "1001_5;1002_3" gives goods (1001, 5) and
    /// (1002, 3). Every segment must hold two integers. An empty string or a trailing ';' produces
    /// an empty segment, on which int.Parse throws.
    /// </summary>
    public static List<ActivityCfgGoods> CfgRewardToGoods(string reward)
    {
        var ret = new List<ActivityCfgGoods>();

        var tempList = reward.Split(';');

        foreach (var str in tempList)
        {
            var tempData = str.Split('_');

            var itemData = new ActivityCfgGoods(int.Parse(tempData[0]), int.Parse(tempData[1]));

            ret.Add(itemData);
        }

        return ret;
    }

    /// <summary>
    /// Turns a rank range into from and to values. "4-10" gives 4 to 10, and a single number such
    /// as "3" gives 3 to 3. Non-numeric parts make int.Parse throw.
    /// </summary>
    public static RankFromTo ConvertRanking(string confStr)
    {
        var arry = confStr.Split('-');
        int from = int.Parse(arry[0]);
        int to = from;

        if (arry.Length > 1)
        {
            to = int.Parse(arry[1]);
        }

        var ret = new RankFromTo(from, to);

        return ret;
    }



    /// <summary>
    /// Maps each reward type to its cached tip title. Any type without a case returns an empty
    /// string.
    /// </summary>
    public static string GetTitleByRewardType(GCompRewardType rewardType)
    {
        string title = string.Empty;

        switch (rewardType)
        {
            case GCompRewardType.Champion:
                title = rewardChampion;
                break;
            case GCompRewardType.ContinueWin:
                title = rewardContinueWin;
                break;
            case GCompRewardType.GroupRank:
                title = rewardGroupRank;
                break;
            case GCompRewardType.Kill:
                title = rewardKill;
                break;
            case GCompRewardType.Score:
                title = rewardScore;
                break;
        }

        return title;
    }

    /// <summary>
    /// Builds the language key from the position number; for example, position 2 reads
    /// "Guild_pos_2".
    /// </summary>
    public static string GetGroupPositionName(int pos)
    {
        var language = ChineseCfgHelper.instance.GetString("Guild_pos_" + pos);

        return language;
    }

    #region TestData

    public static GCompGroupInfo TestGroupInfo()
    {
        var nameList = new List<string>()
        {
            "大战",
            "黄猿",
            "路飞",
            "鱼人",
        };

        // UnityEngine.Random.Range with int arguments excludes the upper bound, so the level
        // string is "1" to "5" and every name index stays inside the list.
        var groupInfo = new GCompGroupInfo("111", nameList[UnityEngine.Random.Range(0, nameList.Count)], UnityEngine.Random.Range(1, 6).ToString(), nameList[UnityEngine.Random.Range(0, nameList.Count)], nameList[UnityEngine.Random.Range(0, nameList.Count)], UnityEngine.Random.Range(100, 2000), UnityEngine.Random.Range(100, 2000), UnityEngine.Random.Range(1, 20), UnityEngine.Random.Range(1, 20), UnityEngine.Random.Range(1, 10));

        return groupInfo;
    }

    /// <summary>
    /// Builds a random lineup of four heroes plus a player hero, with a random magic from a fixed
    /// list.
    /// </summary>
    public static ArmyInfoSimple TestArmyInfoSimple()
    {
        var ret = new ArmyInfoSimple();
        ret.PlayerName = "Tom Cluse";

        Func<ArmyHeroSimple> randomData = ()=> {
            var hero = new ArmyHeroSimple();
            hero.Id = "123";

            var modeList = new List<int>()
            {
                204008,
                202001,
                200011,
                203004,
                204005,
            };

            hero.ModeId = modeList[UnityEngine.Random.Range(0, modeList.Count)];
            hero.Level = UnityEngine.Random.Range(1, 30);
            hero.StarLevel = UnityEngine.Random.Range(1, 7);
            // QualityId is built as model id and star joined by '_'. For example, 204008 with 3
            // stars gives "204008_3".
            hero.QualityId = string.Format("{0}_{1}", hero.ModeId,hero.StarLevel);
            return hero;
        };

        // Each call to randomData creates a new hero, so the four list entries and the player are
        // independent rolls.
        for (int i = 0; i < 4; i++)
        {
            ret.HeroList.Add(randomData());
        }

        ret.Player = randomData();

        var magicList = new List<int>() { 604901,
        604902,
        604903,
        604904,
        604905,
        604906, };

        var magic = new ArmyMagic(magicList[UnityEngine.Random.Range(0, magicList.Count)], UnityEngine.Random.Range(1, 10));
        ret.ArmyMagic = magic;

        return ret;
    }
    #endregion

    #region Util

    public static void Log(string str)
    {
    }

    //临时接口，只给主界面调用
    public static EmbattlePositionInfo GetCopyEmbattlePositionInfo()
    {
        var posInfo = GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.copy, "copy");

        return posInfo;
    }

    /// <summary>
    /// A formation with only the main role, placed at position 0.
    /// </summary>
    public static EmbattlePositionInfo GetDefaultPositionInfo()
    {
        var posInfo = new EmbattlePositionInfo();

        var posData = new EmbattleHeroPosition(GameData.MainRole.UUID, 0);
        posInfo.PosList.Add(posData);

        return posInfo;
    }

    /// <summary>
    /// Reads the formation saved for the group competition under position type 16 and key
    /// "group_competition".
    /// </summary>
    public static EmbattlePositionInfo GetGCompPositionInfo()
    {
        var posInfo = NSGameData.GameData.Instance.GetEmbattlePositionInfo(16, "group_competition");

        return posInfo;
    }

    /// <summary>
    /// False for a null formation, a null position list or an empty one; true as soon as one
    /// position exists.
    /// </summary>
    public static bool HasEmbattleInfo(EmbattlePositionInfo posInfo)
    {
        if(posInfo == null || posInfo.PosList == null || posInfo.PosList.Count == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Converts the saved competition formation into team data. The entry whose HeroId equals the
    /// main role's UUID fills Player; every other entry is looked up as a hero and added to
    /// HeroList in formation order. The formation and each looked-up hero are used without null
    /// checks, so a missing formation or an unknown hero id throws here. HasEmbattleInfo tests the
    /// formation part of that condition.
    /// </summary>
    public static GCompTeamInfo EmbattleToTeamInfo(bool isLeader = false)
    {
        var posInfo = GetGCompPositionInfo();

        var armyInfo = new ArmyInfoSimple();
        armyInfo.PlayerName = GameData.MainRole.UserName;
        armyInfo.PlayerHeadImage = GameData.MainRole.HeadImage;
        armyInfo.GroupName = UserGroupDataHolder.Instance.GetGroupName();

        for (int i = 0; i < posInfo.PosList.Count; i++)
        {
            var posData = posInfo.PosList[i];
            var hero = new ArmyHeroSimple();
            hero.Id = posData.HeroId;

            tagRoleData roleData = null;
            bool isPlayer = posData.HeroId == GameData.MainRole.UUID;

            if (posData.HeroId == GameData.MainRole.UUID)
            {
                roleData = GameData.MainRole;
            }
            else
            {
                roleData = GameData.Instance.GetHeroByUUId(posData.HeroId);
            }

            hero.Level = roleData.Level;
            hero.StarLevel = roleData.StarLevel;
            hero.QualityId = roleData.QualityId;
            hero.ModeId = roleData.ModelID;

            if(isPlayer)
            {
                armyInfo.Player = hero;
            }
            else
            {
                armyInfo.HeroList.Add(hero);
            }
        }

        // The magic always comes from the main role, whatever the formation holds, and the result
        // starts with battle result NONE.
        var magic = GameData.MainRole.GetMagic();
        var armyMagic = new ArmyMagic(magic.modelId,magic.GetLevel());
        armyInfo.ArmyMagic = armyMagic;

        var teamInfo = new GCompTeamInfo(isLeader, armyInfo, GCBattleResult.NONE);
        return teamInfo;
    }

    public static GCompGroupScore TestGroupScore()
    {
        var data = new GCompGroupScore(1000, "1");
        return data;
    }

    public static GCompPersonalRecord TestPersonalRecord()
    {
        var info = new GCompPersonalRecord("tom", string.Empty, 200, 3, 3000);
        return info;
    }

    public static GCompPersonalFightingRecord TestPersonalFightingRecord()
    {
        return new GCompPersonalFightingRecord("haha", "hehe", 30, 32, 90);
    }

    public static groupCompetition.GCompRankItem TestRankItem()
    {
        var ret = new groupCompetition.GCompRankItem();
        ret.userName = "哈哈";
        ret.value = 20;
        ret.groupName = "GG";
        return ret;
    }
    #endregion

    #region SetUIComponent

    /// <summary>
    /// isGray为true时按钮置灰，enableCollider为false时button不可以点击 
    /// </summary>
    public static void GrayAndDisableBoxCollider(UIButton btn, bool isGray, bool enableCollider = true)
    {
        if (btn == null)
        {
            return;
        }

        // The gray state writes Color.magenta into all four colour states, otherwise Color.white.
        // UpdateColor(true) then applies the colour at once instead of tweening.
        btn.defaultColor = isGray ? Color.magenta : Color.white;
        btn.hover = isGray ? Color.magenta : Color.white;
        btn.pressed = isGray ? Color.magenta : Color.white;
        btn.disabledColor = isGray ? Color.magenta : Color.white;
        btn.UpdateColor(true);

        // Clickability is controlled only through the BoxCollider; a button without one keeps its
        // input unchanged.
        var collider = btn.gameObject.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = enableCollider;
        }
    }
    #endregion


    /// <summary>
    /// Placeholder MVP record: a config text as the name, an empty second field and zero for every
    /// number.
    /// </summary>
    public static GCompPersonalRecord GetDefaulMvp()
    {
        var ret = new GCompPersonalRecord(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("498").Text, string.Empty, 0, 0, 0);
        return ret;
    }

    /// <summary>
    /// Prepare and Rest share one heading text, and TeamEvents and PersonalEvents share another;
    /// any other status, Finish included, returns an empty string.
    /// </summary>
    public static string GetTimeDescHead(GCompEventsStatus status)
    {
        string str = string.Empty;

        switch (status)
        {
            case GCompEventsStatus.Prepare:
            case GCompEventsStatus.Rest:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("499").Text;
                break;
            case GCompEventsStatus.TeamEvents:
            case GCompEventsStatus.PersonalEvents:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("500").Text;
                break;

            default:
                str = string.Empty;
                break;
        }

        return str;
    }

    /// <summary>
    /// Gives each status its own text. None, and any value without a case, returns an empty string.
    /// </summary>
    public static string GetLivePlaybackDesc(GCompEventsStatus status)
    {
        string str = string.Empty;

        switch (status)
        {
            case GCompEventsStatus.Prepare:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("501").Text;
                break;
            case GCompEventsStatus.TeamEvents:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("502").Text;
                break;
            case GCompEventsStatus.Rest:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("503").Text;
                break;
            case GCompEventsStatus.PersonalEvents:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("504").Text;
                break;
            case GCompEventsStatus.Finish:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("505").Text;
                break;
            default:
                str = string.Empty;
                break;
        }

        return str;
    }

    /// <summary>
    /// Uses the same Finish text as GetLivePlaybackDesc. Statuses without a case fall back to the
    /// text that GetLivePlaybackDesc shows for Prepare, so this method never returns an empty
    /// string.
    /// </summary>
    public static string GetStageDesc(GCompEventsStatus status)
    {
        string str = string.Empty;

        switch (status)
        {
            case GCompEventsStatus.Prepare:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("506").Text;
                break;
            case GCompEventsStatus.TeamEvents:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("507").Text;
                break;
            case GCompEventsStatus.Rest:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("508").Text;
                break;
            case GCompEventsStatus.PersonalEvents:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("509").Text;
                break;
            case GCompEventsStatus.Finish:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("505").Text;
                break;
            default:
                str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("501").Text;
                break;
        }

        return str;
    }

    /// <summary>
    /// Only the two event stages and Rest have a sprite; Prepare, Finish and None give an empty
    /// name.
    /// </summary>
    public static string GetStageSpriteName(GCompEventsStatus status)
    {
        string str = string.Empty;

        switch (status)
        {
            case GCompEventsStatus.TeamEvents:
                str = "GSGroupStage";
                break;
            case GCompEventsStatus.PersonalEvents:
                str = "GSHeroStage";
                break;
            case GCompEventsStatus.Rest:
                str = "GSRest";
                break;
            default:
                str = string.Empty;
                break;
        }

        return str;
    }

    /// <summary>
    /// Rank is 1-based: 1 to 3 give the three ordinal font sprites, and 0 or anything above 3 gives
    /// an empty name.
    /// </summary>
    public static string RankTop3SpriteName(int index)
    {
        if (index == 1)
        {
            return "font_1st";
        }
        else if (index == 2)
        {
            return "font_2nd";
        }
        else if (index == 3)
        {
            return "font_3rd";
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Same 1-based mapping as RankTop3SpriteName, but it returns the plain digit strings.
    /// </summary>
    public static string RankTop3SpriteName2(int index)
    {
        if (index == 1)
        {
            return "1";
        }
        else if (index == 2)
        {
            return "2";
        }
        else if (index == 3)
        {
            return "3";
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The main role's own rank entry with all four numeric fields set to zero.
    /// </summary>
    public static GCompMixRankSyn GetMyRankSyn()
    {
        var ret = new GCompMixRankSyn(GameData.MainRole.UserId, GameData.MainRole.UserName, 0, 0, 0, 0);
        return ret;
    }

    /// <summary>
    /// Any status other than None and Finish counts as active.
    /// </summary>
    public static bool MatchInActiveStatus(GCompEventsStatus status)
    {
        if (status == GCompEventsStatus.None || status == GCompEventsStatus.Finish)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// A match counts as an automatic promotion when either side has a null or empty GroupId,
    /// meaning that side has no opponent group. A null match returns false, but GroupA and GroupB
    /// themselves are read without null checks.
    /// </summary>
    public static bool IsAutoPromotion(GCompMatchData aMatch)
    {
        if (aMatch == null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(aMatch.GroupA.GroupId))
        {
            return true;
        }
        else if (string.IsNullOrEmpty(aMatch.GroupB.GroupId))
        {
            return true;
        }

        return false;
    }
}
