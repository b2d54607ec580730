/// <summary>
/// Lazy singleton holding the active ISDKHandler, which is a QUICKHandler created along with the
/// factory. Clear drops the instance, so the next Instance call builds a new factory and a new
/// handler.
/// </summary>
public class SDKHandlerFactory
{

    private static SDKHandlerFactory instance = null;



    private ISDKHandler activeHandler = new QUICKHandler();

    private SDKHandlerFactory()
    {
    }

    public static SDKHandlerFactory Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SDKHandlerFactory();
            }
            return instance;
        }
    }
    
    public static void Clear()
    {
        instance = null;
    }

    public ISDKHandler ActiveHandler
    {
        get
        {
            return this.activeHandler;
        }
    }
}
