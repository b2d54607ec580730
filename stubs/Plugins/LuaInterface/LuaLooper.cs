// Stand-in for LuaLooper (ToLua runtime): drives the scripts' global Update, LateUpdate and FixedUpdate from the engine's frame loop.
using UnityEngine;

namespace LuaInterface
{
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState;

        private void Update()
        {
            CallGlobal("Update", Time.deltaTime, Time.unscaledDeltaTime);
        }

        private void LateUpdate()
        {
            CallGlobal("LateUpdate");
        }

        private void FixedUpdate()
        {
            CallGlobal("FixedUpdate", Time.fixedDeltaTime);
        }

        private void CallGlobal(string name, params object[] args)
        {
            if (luaState == null)
                return;
            LuaFunction func = luaState.GetFunction(name);
            if (func == null)
                return;
            try
            {
                func.Call(args);
            }
            finally
            {
                func.Dispose();
            }
        }

        public void Destroy()
        {
            luaState = null;
            Object.Destroy(this);
        }
    }
}
