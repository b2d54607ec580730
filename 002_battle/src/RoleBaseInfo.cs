/// <summary>
/// Hero base record filled by deserialization; only Id has a setter. TemplateId joins the model id
/// and the star level, so model 1001 at star 3 gives "1001_3".
/// </summary>
public class RoleBaseInfo
{
	private string id;//英雄UUID
	private int careerType;//职业类型
	private int modeId;//模型ID
	private int level;//英雄等级
	private int starLevel;//英雄星级
	private string qualityId;//品质等级
	private long exp;//经验

	public string Id
	{
		get { return id; }
		set { id = value; }
	}

    public string TemplateId
    {
        get
        {
            return string.Format("{0}_{1}", modeId, starLevel);
        }
    }

	public int CareerType
	{
		get { return careerType; }
	}

	public int ModeId
	{
		get { return modeId; }
	}

	public int Level
	{
		get { return level; }
	}

	public int StarLevel
	{
		get { return starLevel; }
	}

	public string QualityId
	{
		get { return qualityId; }
	}

	public long Exp
	{
		get { return exp; }
	}
}
