using System.Collections.Generic;

/// <summary>
/// One side's army for a battle: the player's name, head image and guild, the heroes, the magic
/// weapon and the outfit. The server sends it as JSON.
/// </summary>
public class ArmyInfo
{
    private ArmyHero player;
    private string playerName;
    private string playerHeadImage;
    private string guildName;
    private List<ArmyHero> heroList = new List<ArmyHero>();
    private ArmyMagic armyMagic;
    private ArmyFashion armyFashion;

    public ArmyInfo()
    {

    }

    public static ArmyInfo fromJson(string json)
    {
        return DataSynHelper.ToNoOptObj<ArmyInfo>(json);
    }

    public ArmyHero Player
    {
        get { return player; }
        set { player = value; }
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
    public string GuildName
    {
        get { return guildName; }
        set { guildName = value; }
    }
    public List<ArmyHero> HeroList
    {
        get { return heroList; }
        set { heroList = value; }
    }
    public ArmyMagic ArmyMagic
    {
        get { return armyMagic; }
        set { armyMagic = value; }
    }
    public ArmyFashion ArmyFashion
    {
        get { return armyFashion; }
        set { armyFashion = value; }
    }
}
