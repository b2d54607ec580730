/*
 * Displays a window of three buff choices that can be exchanged for stars. The static show opens
 * the view and passes it to a setup callback. OnBindViewElements builds the three item slots once.
 * UpdataView pushes a UIMagicFamBuffExchangeViewData into the slots in a fixed order: buff ids,
 * then exchangeable states, then the star count, then the sweep flag. The close button's click is
 * wired by SetHideEvent to an action the caller supplies.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class UIMagicFamBuffExchangeView : UIBaseView
{
    #region key

    private const string path = "Assets/UIPrefab/MainCity/MagicFam/Part_BuffExchangeItem.prefab";

    #endregion

    #region Element

    private Transform me;

    private UILabel leftNum;
    private UILabel title;
    private GameObject m_table;
    private UITable table;

    private GameObject closeObject;

    /// <summary>
    /// Copied onto every item at the end of each UpdataView. When an item is clicked, this flag
    /// decides whether it sends the sweep request or the normal exchange request.
    /// </summary>
    private bool isSweep = false;

    #endregion

    #region outer method

    /// <summary>
    /// The callback runs once directly after ShowView. It is also wrapped in a UIActiveEvent passed
    /// to ShowView, which hands over a base View that is cast back. isSweep is assigned before the
    /// direct call, so any UpdataView made from inside the callback already sees the right mode.
    /// </summary>
    public static UIMagicFamBuffExchangeView show(System.Action<UIMagicFamBuffExchangeView> recoverEvent, bool isSweep = false)
    {
        UIMagicFamBuffExchangeView buffExchangeView = UIManager.Instance.ShowView<UIMagicFamBuffExchangeView>(ViewID.UI_BuffExchange, new UIActiveEvent((View baseView) =>
        {
            recoverEvent(baseView as UIMagicFamBuffExchangeView);
        }));
        buffExchangeView.isSweep = isSweep;
        recoverEvent(buffExchangeView);
        return buffExchangeView;
    }
    
    #endregion

    #region base

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.NeedBackgroundView;
        // Background collider taps run this empty handler, so tapping outside the window does
        // nothing and only the close button hides it.
        ColliderEvent = () =>
        {
            
        };
    }

    

    public void SetHideEvent(System.Action<UIMagicFamBuffExchangeView> action)
    {
        // Assigns onClick rather than adding to it, so a second call replaces the earlier handler.
        UIEventListener.Get(closeObject).onClick = (GameObject a) => { action(this); };
    }
    
    #endregion

    #region Variable

    private List<MagicFamBuffExchangeItem> items = new List<MagicFamBuffExchangeItem>();
    #endregion

    protected override void OnBindViewElements()
    {

        base.OnBindViewElements();

        me = transform.Find("offset");
        closeObject = me.Find("CloseBtn").gameObject;

        leftNum = me.Find("Spare/number").GetComponent<UILabel>();
        title = me.Find("Title/Label").GetComponent<UILabel>();
        m_table = me.Find("Table").gameObject;
        table = m_table.GetComponent<UITable>();
        //显示3个buff选项
        for (int i = 0; i < 3; i++)
        {
            GameObject item = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_BuffExchange);
            UIUtility.AddChildToTarget(m_table, item);
            item.name = "Part_BuffExchangeItem_" + i;
            MagicFamBuffExchangeItem fam = item.AddComponent<MagicFamBuffExchangeItem>();
            fam.bindElement();
            items.Add(fam);
        }
        table.repositionNow = true;

    }

    private void UpdateMagicFamBuffExchangeItemState()
    {
        for (int index = 0, cnt = items.Count; index < cnt; ++index)
        {
            items[index].IsSweep = isSweep;
        }
    }

    #region data

     public void UpdataView(UIMagicFamBuffExchangeViewData data)
     {
         // Order matters: show sets each item's buffId, and updateState compares that id with the
         // last exchanged id to decide whether to play the tag animation.
         showBuff(data.buffIds);
         updateBuffState(data);
         updateOther(data.starNum);
         UpdateMagicFamBuffExchangeItemState();
     }

     
     //赋值buffid
     private void showBuff(List<int> ids)
     {
         if (items.Count > 0 && null != ids)
         {
             // Stops at the shorter of the two lists. With two ids, the third slot keeps whatever
             // it showed before.
             for (int i = 0; i < items.Count&&i<ids.Count ; ++i)
             {
                 MagicFamBuffExchangeItem item = items[i];
                 if (null != item)
                 {
                     item.show(ids[i]);
                 }
             }
         }
     }
     //赋值 刷新 表头星星
     private void updateOther(int starNum)
     {
         leftNum.text = starNum.ToString();
     }

     private void updateBuffState(UIMagicFamBuffExchangeViewData currentdata)
     {
         // Bounded the same way as showBuff, and entry i of selectable applies to slot i.
         for (int i = 0; i < items.Count &&i<currentdata.selectable.Count ; ++i)
         {
             MagicFamBuffExchangeItem item = items[i];
             if (null != item)
             {
                 item.updateState(currentdata,currentdata.selectable[i]);
             }
         }
     }
     #endregion
     protected override void OnHideView(System.Action callbackAction = null)
     { 
         base.OnHideView(callbackAction);
     }
}
