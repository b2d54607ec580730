/// <summary>
/// 排行榜子数据
/// </summary>
public class MagicSecretExtenInfo {

    /// <summary>
    /// Each field is exposed only through a getter and nothing in this class assigns it, so it
    /// keeps its default until set from outside.
    /// </summary>
    private string userId;
    private int totalScore;
    private string userName;
    private int level;
    private string headImage;
    /// <summary>
    /// job and level are ints, while headImage and title are kept as text with no parsing here.
    /// </summary>
    private int job;
    private string title;

    public MagicSecretExtenInfo() {

    }

    public string UserId {
        get { return userId; }
    }

    public int TotalScore {
        get { return totalScore; }
    }

    public string UserName {
        get { return userName; }
    }

    public int Level {
        get { return level; }
    }

    public string HeadImage {
        get { return headImage; }
    }

    public int Job {
        get { return job; }
    }

    public string Title {
        get { return title; }
    }


}
