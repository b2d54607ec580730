using System;
using System.Collections.Generic;

/// <summary>
/// Data for one defending player's team: identity, level, fighting value, magic, zone and group,
/// plus the list of its heroes. The two helper methods turn that hero list into an Id list or an
/// Id-to-slot map.
/// </summary>
public class DefendTeamInfoSynData
{
    string userId;
    string headImageId;
    string headBox;
    string name;
    int level;
    int defendFighting;
    int magicId;
    int magicLevel;
    List<DefendHeroBaseInfoSynData> heroBaseInfo;
    int zoneId;
    string zoneName; 
    string groupName;

    public DefendTeamInfoSynData()
    {
    }

    /// <summary>
    /// Builds a new list on each call, in the same order as heroBaseInfo. A missing hero list gives
    /// an empty list, not null.
    /// </summary>
    public List<String> GetAllDefendHeroIds()
    {
        List<String> results = new List<String>();

        if(heroBaseInfo == null)
        {
            return results;
        }

        for(int i = 0; i < heroBaseInfo.Count; ++i)
        {
            results.Add(heroBaseInfo[i].Id);
        }

        return results;
    }

    //获取玩家置于4个位置的武将
    public Dictionary<string, int> GetHeroPosition()
    {
        // This returns null when the hero list is missing, unlike GetAllDefendHeroIds, which
        // returns an empty list, so callers must check for null.
        if (heroBaseInfo == null)
        {
            return null;
        }

        var heroPosition = new Dictionary<string, int>();
        for (int i = 0; i < heroBaseInfo.Count; i++)
        {
            var tempDefendHeroBaseInfo = heroBaseInfo[i];
            // Add throws ArgumentException if two heroes share an Id. Heroes A at pos 1 and B at
            // pos 3 give {A: 1, B: 3}.
            heroPosition.Add(tempDefendHeroBaseInfo.Id, tempDefendHeroBaseInfo.Pos);
        }

        return heroPosition;
    }

    public String UserId
    {
        get { return userId; }
    }

    public String HeadBox
    {
        get { return headBox; }
    }

    public String HeadImageId
    {
        get { return headImageId; }
    }

    public String Name
    {
        get { return name; }
    }

    public int Level
    {
        get { return level; }
    }

    public int DefendFighting
    {
        get { return defendFighting; }
    }

    public int MagicId
    {
        get { return magicId; }
    }

    public int MagicLevel
    {
        get { return magicLevel; }
    }


    /// <summary>
    /// Returns the internal list itself, so a caller that changes it changes this object's data.
    /// </summary>
    public List<DefendHeroBaseInfoSynData> HeroBaseInfo
    {
        get { return heroBaseInfo; }
    }

    public int ZoneId
    {
        get { return zoneId; }
    }

    public string ZoneName
    {
        get { return zoneName; }
    }

    public string GroupName
    {
        get { return groupName; }
    }
}
