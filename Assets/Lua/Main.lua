-- Entry that LuaManager.StartMain runs after DoFile("Main.lua"): loads the scripts whose functions C# calls by name.
function Main()
    require "MainViewNewLogic"
end
