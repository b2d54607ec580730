-- Lua side of MainViewNewLogic: C# calls MainViewNewLogic.TestCSharpToLuaFunction through CSharpFunctionToLua and reads an int back.
MainViewNewLogic = {}

function MainViewNewLogic.TestCSharpToLuaFunction(parm1, parm2)
    return parm2
end
