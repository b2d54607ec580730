/*
 * Simplified player and hero data that fromJson fills through DataSynHelper. It holds the main
 * hero, name, head image, guild name and a list of other heroes.
 */
using System.Collections.Generic;
/// <summary>
/// 值简化后的玩家英雄信息信息类
/// </summary>
public class UserSimpleInfo {
    //主英雄
    private HeroSimple player;
    private string playerName;
    private string playerHeadImage;
    //帮会名称
    private string guildName;
    /// <summary>
    /// Starts as an empty list so addHero works on a new object; the setter can replace it with any
    /// list, including null.
    /// </summary>
    private List<HeroSimple> heroList = new List<HeroSimple>();



    public UserSimpleInfo() {

    }

    public static UserSimpleInfo fromJson(string jsonData) {
        return DataSynHelper.ToNoOptObj<UserSimpleInfo>(jsonData);
    }

    public List<HeroSimple> HeroList {
        get {
            return heroList;
        }

        set {
            heroList = value;
        }
    }

    public HeroSimple Player {
        get {
            return player;
        }

        set {
            player = value;
        }
    }

    public string PlayerHeadImage {
        get {
            return playerHeadImage;
        }

        set {
            playerHeadImage = value;
        }
    }

    public string PlayerName {
        get {
            return playerName;
        }

        set {
            playerName = value;
        }
    }

    public string GuildName {
        get {
            return guildName;
        }

        set {
            guildName = value;
        }
    }



    /// <summary>
    /// Appends without checking for duplicates or null.
    /// </summary>
    public void addHero(HeroSimple armyHero) {
        heroList.Add(armyHero);
    }








}
