/// <summary>
/// View data carrying the countdown effect type that GCompCountDownView reads when shown.
/// </summary>
public class GCompCountDownViewData : GameFramework.ViewData
{
    private GCompCountDownViewEffect effectType;

    public GCompCountDownViewEffect EffectType
    {
        get
        {
            return effectType;
        }
        set
        {
            effectType = value;
        }
    }
}
