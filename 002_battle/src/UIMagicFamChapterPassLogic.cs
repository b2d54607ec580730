/*
 * Drives the chapter-cleared window. Show opens UIMagicFamChapterPassView, and InitViewEvent
 * clears the first-pass flag, binds closing and fills the view with the cleared chapter's name and
 * rewards. Hide closes the window and returns to the main city scene. The chapter shown is always
 * entryChpterId minus one. Show and GetCurrentChapterName first hand off to a Lua function of the
 * same name when CSharpFunctionToLua.Check reports one.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMagicFamChapterPassLogic
{
    #region outer method

    public static UIMagicFamChapterPassLogic Instance()
    {
        return SingletonPool.Get<UIMagicFamChapterPassLogic>();
    }

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChapterPassLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamChapterPassLogic", "Show");
            return;
        }

        UIMagicFamChapterPassView.show(Instance().InitViewEvent);
    }
    
    #endregion


    #region 事件注册

    private void InitViewEvent(UIMagicFamChapterPassView view)
    {
        if (view)
        {
            // Cleared here, when the window is set up, so the first-pass flag no longer reads true
            // afterwards.
            UnendingWarLogic.IsFirstPassChapter = false;

            view.SetHideEvent(Instance().Hide);
            // Rewards come from the chapter before the current entry chapter; with entryChpterId 5
            // the lookup key is 4.
            view.UpdateView(GetCurrentChapterName(), GetChapterPassRewards(UnendingWarLogic.entryChpterId - 1));
        }
    }

    private void Hide(UIMagicFamChapterPassView view)
    {
        if (view)
        {
            GameFramework.UIManager.Instance.CloseView(view);
            MainCityOpenWindow.BackMainSceen();
        }
    }
    #endregion


    public static string GetCurrentChapterName()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamChapterPassLogic", "GetCurrentChapterName"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("UIMagicFamChapterPassLogic", "GetCurrentChapterName");
            string sRet = (string)CSharpFunctionToLua.ConvertReturnValue(ret, "string");
            return sRet;
        }
        // Uses the same previous-chapter key as the rewards, so the name and rewards describe the
        // same chapter.
        MagicChapterCfg magicChapterInfo = ICfgHelper<MagicChapterCfgCfgHelper, MagicChapterCfg>.instance.GetCfg((UnendingWarLogic.entryChpterId - 1).ToString());
        return magicChapterInfo.StageName;

    }

    public static List<TagItemInfo> GetChapterPassRewards(int chapterId)
    {
        MagicChapterCfg magicChapterInfo = ICfgHelper<MagicChapterCfgCfgHelper, MagicChapterCfg>.instance.GetCfg(chapterId.ToString());
        if (null != magicChapterInfo)
        {
            // PassBonus holds comma-separated id_count pairs, so "1001_5,2002_1" yields item 1001
            // x5 and item 2002 x1.
            string[] splits = magicChapterInfo.PassBonus.Split(',');
            List<TagItemInfo> ret = new List<TagItemInfo>();

            for (int i = 0; i < splits.Length; ++i)
            {
                string[] string_itemInfo = splits[i].Split('_');
                TagItemInfo itemInfo = new TagItemInfo();
                itemInfo.itemID = int.Parse(string_itemInfo[0]);
                itemInfo.itemNum = int.Parse(string_itemInfo[1]);
                ret.Add(itemInfo);
            }
            return ret;
        }
        // A missing chapter config gives null, which UpdateView treats as having no reward list to
        // build.
        return null;
    }



}
