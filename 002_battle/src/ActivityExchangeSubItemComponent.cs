/*
 * Renders one exchange entry of an exchange activity: the required items, the reward, the "+" and
 * "=" labels between them, the used-count text and the exchange button. Awake caches the child
 * objects by path and hides both labels. UpdateView then clears old icons, fills the input and
 * reward slots, shows the labels, lays out the table, binds the button and writes the count text.
 * HideItem returns the icons to the pool and hides the labels, so a reused object starts empty
 * before its next UpdateView.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using NSGameData;
using UnityEngine;

public class ActivityExchangeSubItemComponent : MonoBehaviour
{
    GameObject btn;

    UILabel labelPoint1;

    UILabel labelPoint2;
    
    GameObject placePoint1;

    GameObject placePoint2;

    GameObject placePointAfterExchange;

    UILabel labelFinishOrNot;

    UITable table;

    /// <summary>
    /// Input icon slots in display order. A need at index i goes into slot i, so at most two needs
    /// can be shown.
    /// </summary>
    List<GameObject> placePointsBeforeExchange;

    /// <summary>
    /// Separator labels, indexed like the needs. UpdateLabelPoints gives each shown need one label.
    /// </summary>
    List<UILabel> labelPoints;

    GameObject hasFinished;

    private void Awake()
    {
        btn = this.gameObject.FindCom("btn_duihuan");
        labelPoint1 = this.gameObject.FindCom("BonusDetails/TwoLabel").GetComponent<UILabel>();
        labelPoint2 = this.gameObject.FindCom("BonusDetails/FourLabel").GetComponent<UILabel>();
        labelPoint1.gameObject.SetActive(false);
        labelPoint2.gameObject.SetActive(false);
        placePoint1 = this.gameObject.FindCom("BonusDetails/OneTexture");
        placePoint2 = this.gameObject.FindCom("BonusDetails/ThreeTexture");
        placePointAfterExchange = this.gameObject.FindCom("BonusDetails/FiveTexture");
        labelFinishOrNot = this.gameObject.FindCom("finish_counts").GetComponent<UILabel>();
        table = this.gameObject.FindCom("BonusDetails").GetComponent<UITable>();

        placePointsBeforeExchange=new List<GameObject>();
        placePointsBeforeExchange.Add(placePoint1);
        placePointsBeforeExchange.Add(placePoint2);

        labelPoints=new List<UILabel>();
        labelPoints.Add(labelPoint1);
        labelPoints.Add(labelPoint2);

        hasFinished = this.gameObject.FindCom("HasReceive");
    }

    public void UpdateView(string actiId, ActivityExchangeTypeSubItem subItem)
    {
        // Clears the children of every slot first. Otherwise icons from the entry this object
        // showed before would remain in slots that the new entry leaves empty.
        PartItemIconToPool();
        UpdateExhangeInfo(subItem);
        UpdateAfterExchangeInfo(actiId, subItem);
        UpdateLabelPoints(subItem);
        // Layout runs after the icons and labels are set, so the table positions the current
        // content. The button and count label sit outside the table node.
        table.Reposition();
        UpdateButtonStatus(actiId, subItem);
        UpdateExchangeTime(subItem);
    }

    void UpdateButtonStatus(string actiId, ActivityExchangeTypeSubItem subItem)
    {
        GameObject  bgFinish = btn.FindCom("bg_finish");
        GameObject bgUnFinish = btn.FindCom("bg_unfinished");
        UILabel lable = btn.FindCom("Label").GetComponent<UILabel>();

        // Status is computed here only for the gray state. The click handler computes it again, so
        // a click acts on the state at click time, not on this snapshot.
        ActivityStatus status = subItem.CalStatus();

        // The finished background is grayed for every status except CanTake, which covers both
        // Finish and ConditionNotMatch.
        GameUtil.GrayTexOrSprite(bgFinish, status != ActivityStatus.CanTake);

        UIUtility.SetButtonEventDelegate(btn.GetComponent<UIButton>(), () =>
        {
            OnBtnClick(actiId, subItem);
        });
    }

    void UpdateLabelPoints(ActivityExchangeTypeSubItem subItem)
    {
        // Labels past needs.Count are not touched here. They stay hidden only because Awake or
        // HideItem hid them, so HideItem must run before an object is reused. With two needs,
        // label 0 gets "+" and label 1 gets "="; with one need, label 0 gets "=".
        List<ActivityCfgGoods> needs = subItem.Cfg.GetExchangeNeed();

        for (int i = 0; i < needs.Count; i++)
        {
            if (i >= labelPoints.Count)

            {
               GameDebug.LogError("数量超过预制件支持");
                break;
            }

            if (i == needs.Count - 1)
            {
                labelPoints[i].text = "=";
            }

            else
            {
                labelPoints[i].text = "+";
            }

            labelPoints[i].gameObject.SetActive(true);
            labelPoints[i].color = StandardColor.vLightOrange;

        }
    }

    void UpdateExchangeTime(ActivityExchangeTypeSubItem subItem)
    {
        string text = String.Empty;
        // A limit of 999 or more uses text 262 with no numbers. Otherwise the refresh flag picks
        // 263 or 264, each formatted with the used count as {0} and the limit as {1}, for example
        // 1 and 3.
        if (subItem.Cfg.Time>=999)
        {
            text = CodeChineseHelper.instance.GetCfg("262").Text;
        }
        else if (subItem.Cfg.Isrefresh)
        {
            text = string.Format(CodeChineseHelper.instance.GetCfg("263").Text,subItem.Time,subItem.Cfg.Time);
        }

        else
        {
            text = string.Format(CodeChineseHelper.instance.GetCfg("264").Text, subItem.Time, subItem.Cfg.Time);
        }

        labelFinishOrNot.text = text;
    }

    void UpdateExhangeInfo(ActivityExchangeTypeSubItem subItem)
    {
        List<ActivityCfgGoods> exchangeNeed = subItem.Cfg.GetExchangeNeed();   //换什么
        
        for (int i = 0; i < exchangeNeed.Count; i++)
        {
            if (i >= placePointsBeforeExchange.Count)
            {
               GameDebug.LogError("数量超出预制件支持范围哦:" + i);
                break;
            }
            

            PartItemIcon pi = PartItemIcon.GetItemIcon(placePointsBeforeExchange[i].transform);
           
            pi.bPressShowTip = true;

            int itemId = exchangeNeed[i].GoodsId;

            pi.SetData(itemId, false, false);
            int myCount = NSGameData.GameData.Instance.GetItemCountByModelId(exchangeNeed[i].GoodsId);

            pi.NameActive = true;
            // The owned count takes the first color tag when it is below the required count and
            // the second tag otherwise; the required count always uses the second. Owning 3 of 5
            // puts the first tag on 3, followed by "/5".
            pi.NameTxt = string.Format("{0}{1}[-]{2}/{3}[-]",myCount < exchangeNeed[i].GoodsCount ? "[e80100]" : "[96ff00]", myCount, "[96ff00]", exchangeNeed[i].GoodsCount);
        }

    }

    void UpdateAfterExchangeInfo(string actiId,ActivityExchangeTypeSubItem subItem)
    {
        PartItemIcon pi = PartItemIcon.GetItemIcon(placePointAfterExchange.transform);
        pi.bPressShowTip = true;

        // GetReward may return a server-side override instead of the configured reward. The icon
        // therefore shows the same reward that RequestExchane puts in its success popup.
        ActivityCfgGoods reward = subItem.Cfg.GetReward(actiId);
      
        int itemId = reward.GoodsId;

        pi.SetData(itemId,reward.GoodsCount, false);

        var cfg = ItemCfgHelper.instance.GetConfig(itemId);

        pi.NameActive = true;
        var qColor = BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColor(); //item quality color  

        var itemType = ItemCfgHelper.GetItemTypeById(itemId);
        // Splits the id: id / 100 is looked up as a fashion key, and id % 100 fills {2} of text
        // 265. For example, 123405 gives key 1234 and 5. When no fashion row exists, only the
        // quality color and the name are shown.
        var modelId = (uint)(itemId / 100);
        var fashionCfg = CONFIG_fashion.FashionCommonCfg.GetByKey((int)modelId);
        if (fashionCfg != null)
        {
            var colorId = (itemId % 100);
            pi.NameTxt = string.Format(CodeChineseHelper.instance.GetCfg("265").Text, qColor, cfg.name, colorId);
        }
        else
        {
            pi.NameTxt = string.Format("{0}{1}[-]", qColor, cfg.name);
        }
    }

    void PartItemIconToPool()
    {
        for (int i = 0; i < placePointsBeforeExchange.Count; i++)
        {
            GameUtil.DeleteAllChildrenToCommonPool(placePointsBeforeExchange[i].transform);
        }

        GameUtil.DeleteAllChildrenToCommonPool(placePointAfterExchange.transform);
    }

    public void HideItem()
    {
        PartItemIconToPool();
        for (int i = 0; i < labelPoints.Count; i++)
        {
            labelPoints[i].gameObject.SetActive(false);
        }
    }
    
    void OnBtnClick(string actiId, ActivityExchangeTypeSubItem subItem)
    {
        // Only Finish is stopped locally, with tip 267 when the entry has no refresh and 266 when
        // it does. ConditionNotMatch still sends the request, and a failure is then shown from the
        // response.
        if (subItem.CalStatus()==ActivityStatus.Finish)
        {
            string tips = !subItem.Cfg.Isrefresh?CodeChineseHelper.instance.GetCfg("267").Text: CodeChineseHelper.instance.GetCfg("266").Text;
            UIMsgTips.Show(tips);
            return;
        }

        ActivityExchangeTypeLogic.RequestExchane(actiId, subItem);
    }


}
