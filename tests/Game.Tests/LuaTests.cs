using System.IO;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LuaTests
    {
        [Fact]
        public void FirstLoginLuaManagerBindsWrapsAndAnswersNamedLuaCall()
        {
            FrameLoop.Reset();
            // Main adds the AssetManager that reads the CSharpToLuaFunctionCfg table.
            if (!AssetManager.Instance)
            {
                AppFacade.Instance.AddManager<AssetManager>("AssetManager");
            }
            // The extraction leaves files.txt in the data path; without it InitStart never starts the VM.
            Directory.CreateDirectory(SystemUtil.DataPath);
            File.WriteAllText(SystemUtil.DataPath + "files.txt", "");

            // As GameController.FirstLoginCoroutine steps 6 to 8 do.
            AppFacade.Instance.AddManager<LuaManager>("LuaScriptMgr");
            LuaBridge.SetLuaGcEvent(LuaManager.Instance.LuaGC);
            LuaManager.Instance.InitStart();

            // System.Convert, bound by LuaBinder from System_ConvertWrap, is reachable in Lua.
            object[] converted = LuaManager.Instance.CallFunction("System.Convert.ToInt32", "ff", 16);
            Assert.Equal(255, System.Convert.ToInt32(converted[0]));

            // MainViewNewLogic's C# call goes to the shipped script that Main.lua loaded.
            Assert.True(CSharpFunctionToLua.Check("MainViewNewLogic", "TestCSharpToLuaFunction"));
            object ret = CSharpFunctionToLua.CallLuaFunction("MainViewNewLogic", "TestCSharpToLuaFunction", "test1", 2222);
            Assert.Equal(2222, CSharpFunctionToLua.ConvertReturnValue(ret, "int"));
        }
    }
}
