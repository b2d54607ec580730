namespace GameFramework
{
    /// <summary>
    /// The manager kept under "ResourceManager" (LuaHelper.GetResManager hands it to Lua).
    /// </summary>
    public class ResourceManager : Manager
    {
    }
}
