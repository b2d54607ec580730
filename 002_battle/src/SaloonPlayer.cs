/// <summary>
/// Read-only player data for the saloon scene, looked up by id through SaloonPlayerHolder.
/// SaloonBox.Add reads ModelId, Career, Sex, PlayerFashion and Magic from it to build another
/// player's model. Career and Sex are kept as ints and cast to eCareerType and eSex there.
/// </summary>
public class SaloonPlayer : SynItem
{
    /// <summary>
    /// Also the key under which SaloonPlayerHolder stores the player and SaloonBox registers its
    /// model.
    /// </summary>
    private string id;
    private string userName;
    private int level;
    private string imageId;
    private int career;
    private int sex;
    private int careerLevel;
    private int fightingAll;
    private int modelId; //英雄模型 
    private int starLevel;
    private string qualityId;
    private SaloonPlayerFashion playerFashion;
    private SaloonMagic magic;

    public string Id
    {
        get { return this.id; }
    }

    public string UserName
    {
        get { return this.userName; }
    }

    public int Level
    {
        get { return this.level; }
    }

    public string ImageId
    {
        get { return this.imageId; }
    }

    public int Career
    {
        get { return this.career; }
    }

    public int Sex
    {
        get { return this.sex; }
    }

    public int CareerLevel
    {
        get { return this.careerLevel; }
    }

    public int FightingAll
    {
        get { return this.fightingAll; }
    }

    public int ModelId
    {
        get { return this.modelId; }
    }

    public int StarLevel
    {
        get { return this.starLevel; }
    }

    public string QualityId
    {
        get { return this.qualityId; }
    }

    public SaloonPlayerFashion PlayerFashion
    {
        get { return this.playerFashion; }
    }

    public SaloonMagic Magic
    {
        get { return this.magic; }
    }
}
