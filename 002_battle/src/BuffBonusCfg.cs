/// <summary>
/// 格式： buffnameIcon	desc	id	icon	buffdec	cost	buffID
/// </summary>
public class BuffBonusCfg {
    
    /// <summary>
    /// The fields are exposed only through read-only properties, and nothing in this class assigns
    /// them, so each one keeps its default (null or 0) until it is set from outside this class's
    /// code.
    /// </summary>
    private string nameIcon;
    private string desc;
    private int id;
    private string icon;
    private string buffDec;
    private int cost;
    /// <summary>
    /// BuffBounsCfgHelper.getBuff matches rows on this field, while getListBuff matches on id.
    /// </summary>
    private int buffId;

    public BuffBonusCfg() {

    }

    public string NameIcon {
        get { return nameIcon; }
    }

    public string Desc {
        get { return desc; }
    }

    public int Id {
        get { return id; }
    }

    public string Icon {
        get { return icon; }
    }

    public string BuffDec {
        get { return buffDec; }
    }

    public int Cost {
        get { return cost; }
    }

    public int BuffId {
        get { return buffId; }
    }
}
