/// <summary>
///  格式：  ICON	描述	BUFFID	LAYERID	buffrate	 Icon	buffID
/// </summary>
public class FabaoBuffCfg {
    
    /// <summary>
    /// The field is named Id, so its property is Id1: a property named Id would clash with this
    /// field's name.
    /// </summary>
    private int Id;
    private string desc;
    private int layerID;
    /// <summary>
    /// Like the other fields, it has no setter here and stays 0 unless assigned from outside this
    /// class.
    /// </summary>
    private int rate;
    private string icon;
    private int buffId;
    
    public FabaoBuffCfg() {

    }

    public int Id1 {
        get { return Id; }
    }

    public string Desc {
        get { return desc; }
    }

    public int LayerID {
        get { return layerID; }
    }

    public int Rate {
        get { return rate; }
    }

    public string Icon {
        get { return icon; }
    }

    public int BuffId {
        get { return buffId; }
    }
}
