/*
 * Connects a ListView to a Lua table. The component sets itself as the list view's manager and
 * forwards each data query (cell for a row, spacing, row count) to the Lua function of the same
 * name, passing the table as self. Init builds the table by calling the class's New function. Add
 * binds the class table itself. Both then call InitData, which sets the scroll style and calls the
 * Lua CacheListview function. When the component is destroyed, it disposes the table.
 */
using UnityEngine;
using LuaInterface;
using System;

public class LuaListView : MonoBehaviour, ListViewInterface
{
	/// <summary>
	/// The Lua table backing this view. It is passed as the first argument to every Lua callback.
	/// </summary>
	public LuaTable table;
	public string luaTableName;

    public ListView.ListViewScrollStyle listViewScrollStyle;

	private ListView m_listView;

	public LuaListView()
	{
	}
  
    /// <summary>
    /// 自动对一个gameobject添加LuaListView
    /// 通过名字构建lua类，使用参数类中的New方法，
    /// 例如类名叫做TestLuaClass，使用它的New方法new出一个table
    /// </summary>
    /// <param name="go">The go.</param>
    /// <param name="tableClass">The table class.</param>
    /// <returns>LuaTable.</returns>
    public static LuaTable Init(GameObject go, LuaTable tableClass)
    {
        LuaFunction newFunc = tableClass.GetLuaFunction("New");
        if (newFunc == null)
        {
            return null;
        }

        // The class is passed as self, as in a Lua method call. The call must return exactly one
        // value, the new instance.
        object[] ret = newFunc.Call(new object[] { tableClass });
        if (ret.Length != 1)
        {
            return null;
        }

        // If the class has no New, New does not return one value, or the object has no ListView,
        // Init returns null and leaves the GameObject unchanged.
        ListView listView = go.GetComponent<ListView>();
        if (listView == null)
        {
            return null;
        }
        
        // An existing LuaListView is reused, so calling Init again rebinds it instead of adding
        // another component.
        LuaListView luaListView = go.GetComponent<LuaListView>();
        if (luaListView == null)
            luaListView = go.AddComponent<LuaListView>();

        luaListView.m_listView = listView;
        listView.manager = luaListView;

        // 设置数据
        luaListView.table = (LuaTable)(ret[0]);

        // 设置lua类名字
        string tableName = tableClass.GetStringField("name");
        luaListView.luaTableName = tableName;
        luaListView.InitData();

        return luaListView.table;
    }

    /// <summary>
    /// 对物体添加 LuaListView 组件并将 lua 中的数据与 listView 绑定
    /// 一般用于有多个 listview 的界面，只需要在一开始 Init 然后剩下都用 Add 就行了
    /// </summary>
    /// <param name="go"></param>
    /// <param name="tableClass"></param>
    public static void Add(GameObject go, LuaTable tableClass)
    {
        // Unlike Init, Add needs CacheListview to exist before it binds. It binds the class table
        // directly rather than a new instance.
        LuaFunction cacheFunc = tableClass.GetLuaFunction("CacheListview");

        if (cacheFunc == null)
        {
            return;
        }

        ListView listView = go.GetComponent<ListView>();
        if (listView == null)
        {
            return;
        }

        LuaListView luaListView = go.GetComponent<LuaListView>();
        if (luaListView == null)
        {
            luaListView = go.AddComponent<LuaListView>();
        }

        luaListView.table = tableClass;

        luaListView.m_listView = listView;
        // 强制设置listview为手动
        listView.manager = luaListView;

        string tableName = tableClass.GetStringField("name");
        luaListView.luaTableName = tableName;
        // 设置数据
        luaListView.InitData();
    }

    private void InitData()
    {
        if (table != null && m_listView != null)
        {
            // 得到listview滚动方式，设置数据个数
            LuaFunction styleFunc = table.GetLuaFunction("ListViewScrollStyle");
            if(styleFunc != null)
            {
                // The Lua value is converted to int and cast to the enum. If there is no style
                // function, or it returns other than one value, ListView.Init is not called.
                object[] ret = styleFunc.Call(new object[] { table });
                if (ret.Length == 1)
                {
                    m_listView.Init((ListView.ListViewScrollStyle)Convert.ToInt32(ret[0]));
                }
            }

            LuaFunction func = table.GetLuaFunction("CacheListview");
            if (func != null)
            {
                func.Call(new object[] { table, m_listView });
            }
        }
    }

	public Cell CellForRow(ListView listView, int row)
	{
		if(table != null && m_listView != null) 
		{
			LuaFunction func = table.GetLuaFunction("CellForRow");
			// The lookup result is called without a null check, so the Lua table is expected to
			// define CellForRow.
			object[] ret = func.Call(new object[] { table, listView, row });
			if(ret.Length == 1)
			{
				return (Cell)ret[0];
			}
		}

		return null;
	}

	public float SpacingForRow(ListView listView, int row)
	{
		if (table != null && m_listView != null) 
		{
			LuaFunction func = table.GetLuaFunction("SpacingForRow");
			object[] ret = func.Call(new object[] { table, listView, row });
			if(ret.Length == 1)
			{
				// Any return count other than one gives a spacing of 0.
				return Convert.ToSingle(ret[0]);
			}
		}
		
		return 0;
	}

	public uint CountOfRows(ListView listView)
	{
		if (table != null && m_listView != null) 
		{
			LuaFunction func = table.GetLuaFunction("CountOfRows");
			object[] ret = func.Call(new object[] { table, listView });
			if(ret.Length == 1)
			{
				// For example, a Lua return of 5 gives 5 rows. A negative number makes
				// Convert.ToUInt32 throw.
				return Convert.ToUInt32(ret[0]);
			}
		}

		return 0;
	}

	void OnDestroy()
	{
		// Releases the Lua reference. The fields are cleared so that later queries fall back to
		// their null or zero results.
		this.table.Dispose();
		this.table = null;
		this.m_listView = null;
	}

}
