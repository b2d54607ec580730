/// <summary>
/// Opens the countdown view with the requested effect type. When CSharpFunctionToLua.Check
/// succeeds, the Lua function runs instead and effectType is not passed on. The single viewData
/// instance is reused on every call.
/// </summary>
public class GCompCountDownLogic
{

    private GCompCountDownViewData viewData = new GCompCountDownViewData();

    public static GCompCountDownLogic Instance
    {
        get
        {
            return SingletonPool.Get<GCompCountDownLogic>();
        }
    }

    public void ShowView(GCompCountDownViewEffect effectType)
    {
        if (CSharpFunctionToLua.Check("GCompCountDownLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompCountDownLogic", "ShowView");
            return;
        }
        else
        {
            viewData.EffectType = effectType;
            GCompCountDownView.ShowView(viewData);
        }
    }
}
