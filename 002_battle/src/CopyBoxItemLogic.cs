/*
 * Wraps one chest list item. Each public method first asks CSharpFunctionToLua whether a Lua
 * override exists; if one does, it hands the call and its arguments to Lua and returns the
 * converted result. Otherwise it works on a CopyBoxItemView. On the C# path InitView must run
 * before the other methods, because boxItem is only created there.
 */
using UnityEngine;

public class CopyBoxItemLogic{
    private CopyBoxItemView boxItem;
    private CopyCfg copyData;

	public CopyBoxItemLogic(){
    }

    public void InitView(){
        if (CSharpFunctionToLua.Check("CopyBoxItemLogic", "InitView")){
            CSharpFunctionToLua.CallLuaFunction("CopyBoxItemLogic", "InitView", new object[0]);
            return;
        }
        boxItem = new CopyBoxItemView();
        boxItem.Init();
    }

    /// <summary>
    /// 返回箱子项
    /// </summary>
    /// <returns></returns>
    public GameObject GetBoxItem(){
        if (CSharpFunctionToLua.Check("CopyBoxItemLogic", "GetBoxItem")){
            object result = CSharpFunctionToLua.CallLuaFunction("CopyBoxItemLogic", "GetBoxItem", new object[0]);
            return (GameObject)CSharpFunctionToLua.ConvertReturnValue(result, "GameObject");
        }
        return boxItem.GetViewItem();
    }

    /// <summary>
    /// 设置箱子显隐
    /// </summary>
    /// <param name="active"></param>
    public void SetActive(bool active){
        if (CSharpFunctionToLua.Check("CopyBoxItemLogic", "SetActive")){
            CSharpFunctionToLua.CallLuaFunction("CopyBoxItemLogic", "SetActive", new object[] { active });
            return;
        }
        boxItem.SetActive(active);
    }
    /// <summary>
    /// 更新箱子
    /// </summary>
    /// <param name="copy"></param>
	public void Update(CopyCfg copy){
        if (CSharpFunctionToLua.Check("CopyBoxItemLogic", "Update")){
            CSharpFunctionToLua.CallLuaFunction("CopyBoxItemLogic", "Update", new object[] { copy });
            return;
        }
		// The stored config is what UpdateInternal draws and what the click handler later opens,
		// so it is set before both.
		this.copyData = copy;
        UpdateInternal();
        // SetEventDelegate assigns the click handler rather than adding one, so repeated Update
        // calls leave a single handler.
        boxItem.SetEventDelegate(SetClickEvent);
	}

    /// <summary>
    /// Has no Lua check of its own; it calls CopyBoxLogic.ShowCopyBoxView with the config stored by
    /// the last Update.
    /// </summary>
    private void SetClickEvent(GameObject go){
        CopyBoxLogic.ShowCopyBoxView(copyData);
    }

    public void UpdateInternal(){
        if (CSharpFunctionToLua.Check("CopyBoxItemLogic", "UpdateInternal")){
            CSharpFunctionToLua.CallLuaFunction("CopyBoxItemLogic", "UpdateInternal", new object[0]);
            return;
        }
        boxItem.UpdateView(copyData);
    }

    public bool IsActive(){
        if (CSharpFunctionToLua.Check("CopyBoxItemLogic", "IsActive")){
            object result = CSharpFunctionToLua.CallLuaFunction("CopyBoxItemLogic", "IsActive", new object[0]);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
        }
        // activeInHierarchy is false whenever any parent is inactive, even if the item itself is
        // active.
        return boxItem.GetViewItem().activeInHierarchy;
    }
}
