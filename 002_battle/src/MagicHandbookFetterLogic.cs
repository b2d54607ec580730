/*
 * Entry point for the fetter detail popup. Show defers to a Lua function when one is registered
 * under this class and name, and otherwise opens the C# view.
 */
using UnityEngine;


public class MagicHandbookFetterLogic : MonoBehaviour
{
    public static MagicHandbookFetterLogic Instance()
    {
        return SingletonPool.Get<MagicHandbookFetterLogic>();
    }

    public static void Show(int modelId)
    {
        if (CSharpFunctionToLua.Check("MagicHandbookFetterLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicHandbookFetterLogic", "Show", modelId);
            return;
        }

        MagicHandbookFetterView.Show(modelId);
    }
}
