/// <summary>
/// Pairs a model id string with an eSayDirection value for a speaking model.
/// </summary>
public class PlotSayModelInfo
{
    public string modelId
    {
        get;
        set;
    }

    public eSayDirection sayDirection
    {
        get;
        set;
    }

    public PlotSayModelInfo()
    {
    }
}
