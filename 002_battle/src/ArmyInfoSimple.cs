using System.Collections.Generic;

/// <summary>
/// A team as the army views show it: the player, server, group and fighting, the player's own
/// hero, the other heroes and the magic weapon.
/// </summary>
public class ArmyInfoSimple
{
    private string playerName;
    private string playerHeadImage;
    private string serverName;
    private string groupName;
    private int teamFighting;
    private ArmyHeroSimple player;
    private List<ArmyHeroSimple> heroList = new List<ArmyHeroSimple>();
    private ArmyMagic armyMagic;

    public ArmyInfoSimple()
    {

    }

    public string PlayerName
    {
        get { return playerName; }
        set { playerName = value; }
    }
    public string PlayerHeadImage
    {
        get { return playerHeadImage; }
        set { playerHeadImage = value; }
    }
    public string ServerName
    {
        get { return serverName; }
        set { serverName = value; }
    }
    public string GroupName
    {
        get { return groupName; }
        set { groupName = value; }
    }
    public int TeamFighting
    {
        get { return teamFighting; }
        set { teamFighting = value; }
    }
    public ArmyHeroSimple Player
    {
        get { return player; }
        set { player = value; }
    }
    public List<ArmyHeroSimple> HeroList
    {
        get { return heroList; }
        set { heroList = value; }
    }
    public ArmyMagic ArmyMagic
    {
        get { return armyMagic; }
        set { armyMagic = value; }
    }
}
