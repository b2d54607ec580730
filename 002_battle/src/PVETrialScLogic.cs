/*
 * Controls the two-card trial selection view. It opens the view, picks the starting card, restores
 * the player's last difficulty on that card, and handles card and difficulty clicks. The static
 * index is the current card, 0 or 1. It is shared by ShowInfo, ChangeCard, OnBtnClick and
 * RememberPlayerLastChoice and keeps its value between openings. ChangeCard reads lastChoice to
 * position the difficulty list, and picking a new difficulty writes it back.
 */
using System;
using System.Collections.Generic;
using CopyTrialService;
using UnityEngine;

public class PVETrialScLogic
{
    
    private static UIPVETrialScView trialScview;
    
    private static UIPEVTrialTipView trialTipview;
    
    private static PVETrialScLastChoice lastChoice = new PVETrialScLastChoice();
    
    private static int index = 0;
    
    /// <summary>
    /// A non-null gainData is also handed to the view as ViewData. ShowInfo runs now and again in
    /// the view's activation callback with the same arguments.
    /// </summary>
    public static void show(List<TrialData> dataList, EquipItemGainDataTrial gainData = null)
    {
        if (CSharpFunctionToLua.Check("PVETrialScLogic", "show")) {
            CSharpFunctionToLua.CallLuaFunction("PVETrialScLogic", "show", new object[]{dataList, gainData});
            return;
        }
        GameFramework.ViewData viewData = null;
        if (gainData != null)
        {
            viewData = new GameFramework.ViewData();
            viewData.data = gainData;
        }
        
        trialScview = UIPVETrialScView.Show(delegate(UIPVETrialScView a)
        {
            ShowInfo(dataList, gainData);
        }, viewData);
        ShowInfo(dataList, gainData);
    }
    
    public static void showTipView()
    {
        trialTipview = UIPEVTrialTipView.Show();
    }
    
    private static void ShowHistoryCopyView(GameFramework.UIBaseView baseView)
    {
        trialScview = baseView as UIPVETrialScView;
    }
    
    /// <summary>
    /// Chooses the starting card. Without gainData, the current index is kept if that card's
    /// passStar is 0; otherwise index moves to the first card with passStar 0. With gainData, index
    /// moves to the card whose infoId equals gainData.SubId, falling back to the first card with
    /// passStar 0. If no card has passStar 0, index stays as it was. For example, passStars [2, 0]
    /// with index 0 give index 1.
    /// </summary>
    public static void ShowInfo(List<TrialData> dataList, EquipItemGainDataTrial gainData = null)
    {
        if (CSharpFunctionToLua.Check("PVETrialScLogic", "ShowInfo")) {
            CSharpFunctionToLua.CallLuaFunction("PVETrialScLogic", "ShowInfo", new object[]{dataList, gainData});
            return;
        }
        // The UIPVETrial view must already be open, since the result is used directly.
        trialScview = GameFramework.UIManager.Instance.GetView(ViewID.UIPVETrial) as UIPVETrialScView;

        datas = dataList;
        
        trialScview.ShowInfo(dataList);
        
        System.Action setIndexIntoFirstNotPass = () => {
            for(int i = 0; i < dataList.Count; ++i)
            {
                if(dataList[i].passStar == 0)
                {
                    index = i;
                    break;
                }
            }
        };

        System.Func<bool> searchSubIdInData = () => {
            bool found = false;
            for(int i = 0; i < dataList.Count; ++i)
            {
                if(dataList[i].infoId == gainData.SubId)
                {
                    found = true;
                    index = i;
                    break;
                }
            }

            return found;
        };

        if(gainData == null)
        {
            // Reads the card at the index left by earlier calls, so that index must fall within
            // the new list.
            TrialData trialData = dataList[index];
            if (trialData .passStar != 0)
            {
                setIndexIntoFirstNotPass();
            }    
        }
        else
        {
            bool found = searchSubIdInData();
            if(! found)
            {
                setIndexIntoFirstNotPass();
            }
        }

        ChangeCard(index);
    }

    /// <summary>
    /// Clicking the already-selected difficulty opens the intro popup when the item is open.
    /// Clicking another difficulty only selects it and saves it as the current card's last choice.
    /// A name like PART_Degree2 maps to cardItemList[1].
    /// </summary>
    public static void OnitemClick(GameObject button)
    {
        if (CSharpFunctionToLua.Check("PVETrialScLogic", "OnitemClick")) {
            CSharpFunctionToLua.CallLuaFunction("PVETrialScLogic", "OnitemClick", new object[]{button});
            return;
        }
        int Index = int.Parse(button.name.Replace("PART_Degree",string.Empty));
        if (Index <= 0) {
            return;
        }
        PveCardItem pveCardItem = trialScview.cardItemList[Index - 1];
        if (pveCardItem == null) {
            return;
        }

        if (trialScview.selectItem == Index)
        {
            // IsOpen shows its own tip for a missing config, a locked level or no remaining
            // attempts, so a false result needs nothing more here.
            if (pveCardItem.IsOpen())
            {
                PVETrialIntroLogic.show(pveCardItem.copyLevel, pveCardItem.m_TrialData);
            }
            return;
        }
        
        trialScview.setSelectItem(Index);
        RememberPlayerLastChoice(Index);
    }
    
    /// <summary>
    /// Back closes the view and asks PVEEntryLogic for fresh info, and reset opens the reset
    /// prompt. m_Card and m_Card2 switch to card 0 or 1. A card with negative passStar shows the
    /// tip view with its data instead, and clicking the current card does nothing.
    /// </summary>
    public static void OnBtnClick(GameObject button)
    {
        if (CSharpFunctionToLua.Check("PVETrialScLogic", "OnBtnClick")) {
            CSharpFunctionToLua.CallLuaFunction("PVETrialScLogic", "OnBtnClick", new object[]{button});
            return;
        }
        if (button == trialScview.m_BtnBack)
        {
            GameFramework.UIManager.Instance.CloseView(trialScview);
            PVEEntryLogic.PVEBackSend();
            return;
        }
        
        if (button == trialScview.m_BtnReset)
        {
            trialScview.ShowReset();
            return;
        }
        
        if (button == trialScview.m_Card)
        {
            // datas[0] and datas[1] are the two cards' data, so the list needs at least two
            // entries when either card is clicked.
            TrialData trialData = datas[0];
            if (trialData != null && trialData.passStar < 0)
            {
                trialTipview = UIPEVTrialTipView.Show();
                trialTipview.UpdateView(trialData);
                return;
            }
            
            if (index != 0)
            {
                ChangeCard(0);
            }
        }
		else if (button == trialScview.m_Card2)
        {
            TrialData trialData = datas[1];
            if (trialData != null && trialData.passStar < 0)
            {
                trialTipview = UIPEVTrialTipView.Show();
                trialTipview.UpdateView(trialData);
                return;
            }
            
            if (index != 1)
            {
                ChangeCard(1);
            }
        }
    
    }
    
    /// <summary>
    /// Restores the saved difficulty for cardIndex as the view's selected item and list position.
    /// It then switches the view to that card, refreshes depths and stores cardIndex. For example,
    /// card 1 with a saved difficulty of 3 selects item 3.
    /// </summary>
    private static void ChangeCard(int cardIndex)
    {
        int lastDifficulty = lastChoice.GetLastDifficulty(cardIndex);
        trialScview.selectItem = lastDifficulty;
        trialScview.InitPosition(lastDifficulty);
        trialScview.ChangeCard(cardIndex);
        trialScview.setDepth();
        index = cardIndex;
    }
    
    /// <summary>
    /// Ignored while no view is stored.
    /// </summary>
    public static void UpdateData(TrialData data)
    {
        if (CSharpFunctionToLua.Check("PVETrialScLogic", "UpdateData")) {
            CSharpFunctionToLua.CallLuaFunction("PVETrialScLogic", "UpdateData", new object[]{data});
            return;
        }
        if (trialScview)
        {
            trialScview.UpdateData(data);
        }
    }
    
    public static void UpdateCopyCount(int copyCount)
    {
        if (CSharpFunctionToLua.Check("PVETrialScLogic", "UpdateCopyCount")) {
            CSharpFunctionToLua.CallLuaFunction("PVETrialScLogic", "UpdateCopyCount", new object[]{copyCount});
            return;
        }
        if (trialScview)
        {
            trialScview.UpdateCopyCount(copyCount);
        }
    }
    
    /// <summary>
    /// Saves select under the card in index, which is the card ChangeCard last switched to. Any
    /// index other than 0 or 1 saves nothing.
    /// </summary>
    public static void RememberPlayerLastChoice(int select)
    {
        if (CSharpFunctionToLua.Check("PVETrialScLogic", "RememberPlayerLastChoice")) {
            CSharpFunctionToLua.CallLuaFunction("PVETrialScLogic", "RememberPlayerLastChoice", new object[]{select});
            return;
        }
        if (index == 0)
        {
            lastChoice.TrialType1LastDifficulty = select;
        }
        else if (index == 1)
        {
            lastChoice.TrialType2LastDifficulty = select;
        }
    }
    
    private static List<CopyTrialService.TrialData> datas;
}
