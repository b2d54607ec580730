/*
 * Holds one team's display data: the hero list, the player's own TeamHero, the army magic, and the
 * player's name, head image, head frame and guild name, each behind a plain get/set property that
 * stores the value as given.
 */
using System.Collections.Generic;

public class GroupCopyTeamInfo
{

    //英雄列表
    private List<TeamHero> heroList;

    //玩家情况
    private TeamHero player;

    /// <summary>
    /// Starts null, like every other field in this class, until its property is set.
    /// </summary>
    private ArmyMagic armyMagic;

    //玩家名
    private string playerName;

    //玩家头像
    private string playerHeadImage;

    //玩家头像框
    private string playerHeadFrame;

    //公会名
    private string guildName;

    #region getter and settter    

    /// <summary>
    /// The setter keeps the caller's list object, so later changes the caller makes to that list
    /// show up here.
    /// </summary>
    public List<TeamHero> HeroList
    {
        get
        {
            return heroList;
        }
        set
        {
            heroList = value;
        }
    }


    public TeamHero Player
    {
        get
        {
            return player;
        }
        set
        {
            player = value;
        }
    }

    public ArmyMagic ArmyMagic
    {
        get
        {
            return armyMagic;
        }
        set
        {
            armyMagic = value;
        }
    }

    public string PlayerName
    {
        get
        {
            return playerName;
        }
        set
        {
            playerName = value;
        }
    }

    public string PlayerHeadFrame
    {
        get
        {
            return playerHeadFrame;
        }
        set
        {
            playerHeadFrame = value;
        }
    }

    public string PlayerHeadImage
    {
        get
        {
            return playerHeadImage;
        }
        set
        {
            playerHeadImage = value;
        }
    }

    public string GuildName
    {
        get
        {
            return guildName;
        }
        set
        {
            guildName = value;
        }
    }



    #endregion
}
