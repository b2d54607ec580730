/*
 * Serves the FAQ panel. Show opens it through UIFAQView and keeps the view on the shared
 * singleton, unless a Lua override exists for FAQLogic.Show; in that case the Lua function runs
 * and null is returned. FilterFAQByType picks the entries of one category out of the full list
 * from FAQHelper.
 */
using System.Collections.Generic;
using UnityEngine;
using CONFIG_FAQ;

public class FAQLogic
{
    public const int TYPE_HOT = 1;//热点问题
    public const int TYPE_HERO = 2;//英雄系统
    public const int TYPE_PLAY = 3;//玩法系统
    public const int TYPE_EQUIPMENT = 4;//装备系统

    private UIFAQView faqView;

    private static FAQLogic faqLogic = new FAQLogic();

    public static FAQLogic GetInstance()
    {
        return faqLogic;
    }

    /// <summary>
    /// 显示FAQ面板
    /// </summary>
    /// <returns></returns>
    public UIFAQView Show()
    {
        if (CSharpFunctionToLua.Check("FAQLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("FAQLogic", "Show", new object[0]);
            return null;
        }

        faqLogic.faqView = UIFAQView.Show();
        return faqLogic.faqView;
    }

    /// <summary>
    /// 根据类型寻找问题
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<faq> FilterFAQByType(int type)
    {
        // Always a new list, in FAQHelper's order, holding only entries whose FAQType equals type;
        // a type with no entries gives an empty list.
        List<faq> filteredFAQList = new List<faq>();

        List<faq> faqList = FAQHelper.GetFAQList();

        foreach (faq faq in faqList)
        {
            if (faq.FAQType == type)
            {
                filteredFAQList.Add(faq);
            }
        }

        return filteredFAQList;
    }

}
