/*
 * Turns a server notification about activated hero bonds into bond objects and shows them in a
 * popup view. ReceActiveDataFromeServer deserializes the message, GetFetterInfo maps each entry to
 * a concrete bond class by its type, and ShowView wraps the list in ViewData and opens
 * FetterActivieView, with InitView wiring its close button. ShowView and ReceActiveDataFromeServer
 * first ask CSharpFunctionToLua whether a Lua override exists. If one does, they hand the call
 * over and skip the C# path entirely.
 */
using System.Collections.Generic;
using GameFramework;

public class FetterActiveLogic
{
    public static FetterActiveLogic Instance
    {
        get
        {
            // One shared instance comes from SingletonPool; the class itself holds no fields, so
            // callers share no state through it.
            return SingletonPool.Get<FetterActiveLogic>();
        }
    }

    /// <summary>
    /// 显示英雄羁绊激活界面
    /// </summary>
    public void ShowView(List<IBaseFetter> fetters, bool toPopupList = false)
    {
        if (CSharpFunctionToLua.Check("FetterActiveLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("FetterActiveLogic", "ShowView", fetters, toPopupList);
            return;
        }

        ViewData viewData = new ViewData();
        viewData.data = fetters;

        FetterActivieView.Show(InitView, viewData, toPopupList);
    }

    private void InitView(FetterActivieView view)
    {
        view.OnButtonCloseClick(() => { UIManager.Instance.CloseView(view); });
    }

    /// <summary>
    /// 获得羁绊信息
    /// </summary>
    public List<IBaseFetter> GetFetterInfo(List<HeroFetter.HeroFetterInfo> activeFetters)
    {
        List<IBaseFetter> fetterInfos = new List<IBaseFetter>();
        IBaseFetter fetter = null;
        HeroFetter.HeroFetterInfo heroFetter = null;
        // Produces one list entry per incoming entry, in input order; the entry's type selects
        // among the three bond classes, each built from its fetterId.
        for (var i = 0; i < activeFetters.Count; i++)
        {
            heroFetter = activeFetters[i];
            if (heroFetter.type == HeroFetter.HeroFetterType.MagicFetter)
            {
                fetter = new FetterHeroAndMagic(heroFetter.fetterId);
            }
            else if (heroFetter.type == HeroFetter.HeroFetterType.HeroFetter)
            {
                fetter = new FetterHeroAndHero(heroFetter.fetterId);
            }
            else if (heroFetter.type == HeroFetter.HeroFetterType.FixEquipFetter)
            {
                fetter = new FetterHeroAndFixEquip(heroFetter.fetterId);
            }
            fetterInfos.Add(fetter);
        }
        return fetterInfos;
    }

    /// <summary>
    /// 接收服务器数据
    /// </summary>
    public void ReceActiveDataFromeServer(int msgId, byte[] datas)
    {
        if (CSharpFunctionToLua.Check("FetterActiveLogic", "ReceActiveDataFromeServer"))
        {
            CSharpFunctionToLua.CallLuaFunction("FetterActiveLogic", "ReceActiveDataFromeServer", msgId, datas);
            return;
        }

        HeroFetter.HeroFetterNotify data = ProtobufHelper.DeSerialize<HeroFetter.HeroFetterNotify>(datas);
        List<IBaseFetter> fetterList = GetFetterInfo(data.fetterInfo);
        // Bonds that arrive from the server are always shown with toPopupList set to true.
        ShowView(fetterList, true);
    }
}
