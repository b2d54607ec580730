// Stand-in for LuaCoroutine (ToLua runtime): gives scripts WaitForSeconds, WaitForEndOfFrame and Yield, which suspend the running Lua coroutine and resume it from a coroutine of the given MonoBehaviour.
using System;
using System.Collections;
using UnityEngine;

namespace LuaInterface
{
    public static class LuaCoroutine
    {
        private static MonoBehaviour s_behaviour;

        /// <summary>
        /// Only WaitForSeconds, WaitForEndOfFrame and Yield are defined here, and Yield only waits
        /// one frame; ToLua also gives scripts WaitForFixedUpdate and StopCoroutine.
        /// </summary>
        private const string Helpers = @"
local wait = ...
function WaitForSeconds(t) local co = coroutine.running() wait(t, function() assert(coroutine.resume(co)) end) return coroutine.yield() end
function WaitForEndOfFrame() local co = coroutine.running() wait(-1, function() assert(coroutine.resume(co)) end) return coroutine.yield() end
function Yield() local co = coroutine.running() wait(0, function() assert(coroutine.resume(co)) end) return coroutine.yield() end
";

        public static void Register(LuaState state, MonoBehaviour behaviour)
        {
            s_behaviour = behaviour;
            KeraLua.Lua lua = state.Lua;
            lua.LoadString(Helpers, "LuaCoroutine");
            state.PushWrapped(Wait);
            state.PCallAndCollect(lua.GetTop() - 2, 1);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int Wait(IntPtr L)
        {
            try
            {
                double seconds = LuaDLL.luaL_checknumber(L, 1);
                LuaFunction resume = ToLua.CheckLuaFunction(L, 2);
                s_behaviour.StartCoroutine(Resume(seconds, resume));
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        private static IEnumerator Resume(double seconds, LuaFunction resume)
        {
            if (seconds < 0)
                yield return new WaitForEndOfFrame();
            else if (seconds == 0)
                yield return null;
            else
                yield return new WaitForSeconds((float)seconds);
            resume.Call();
            resume.Dispose();
        }
    }
}
