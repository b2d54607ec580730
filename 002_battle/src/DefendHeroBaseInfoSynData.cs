/// <summary>
/// Read-only data for one hero in a defending team. Only getters are exposed, so nothing in this
/// class assigns the fields. Pos gives the slot that DefendTeamInfoSynData.GetHeroPosition maps by
/// hero Id, and HeroLeftInfoSynData holds the hero's life and energy values.
/// </summary>
public class DefendHeroBaseInfoSynData
{
    string id;
    string headImageId;
    string headBox;
    string qualityId;
    int starLevel;
    int level;
    bool isMainRole;
    bool isDie;
    int pos;
    HeroLeftInfoSynData heroLeftInfo;

    public DefendHeroBaseInfoSynData()
    {
    }

    public string HeadImageId
    {
        get { return headImageId; }
    }

    public string Id
    {
        get { return id; }
    }

    public string QualityId
    {
        get { return qualityId; }
    }

    public int StarLevel
    {
        get { return starLevel; }
    }

    public int Level
    {
        get { return level; }
    }

    public bool IsMainRole
    {
        get { return isMainRole; }
    }

    public bool IsDie
    {
        get { return isDie; }
    }

    public int Pos
    {
        get { return pos; }
    }

    public HeroLeftInfoSynData HeroLeftInfoSynData
    {
        get { return heroLeftInfo; }
    }
}
