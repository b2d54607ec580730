using LuaInterface;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Gives the Lua state its frame: calls the script's global Update(deltaTime) every frame
    /// until Destroy.
    /// </summary>
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState;

        void Update()
        {
            if (luaState == null)
            {
                return;
            }
            LuaFunction update = luaState.GetFunction("Update");
            if (update != null)
            {
                update.Call(Time.deltaTime);
            }
        }

        public void Destroy()
        {
            luaState = null;
            Object.Destroy(this);
        }
    }
}
