/*
 * One entry in the handbook list for a single magic item. ShowItem records the model id and fills
 * the name, collected mark, 3D model, grade sprite, fetter link and acquisition text from configs.
 * The three buttons act on that stored id, opening the model preview, the item-gain screen or the
 * fetter popup, so ShowItem must run before any click or they act on id 0.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using GameFramework;
using NSGameData;

public class MagicHandbookPartItem : MonoBehaviour
{
    UILabel m_MagicName = null;
    UITexture m_MagicIcon = null;
    UISprite m_MagicGrade = null;
    UISprite m_Colleted = null;
    UILabel m_FetterName = null;
    UILabel m_AccessFirst = null;
    UILabel m_AccessSecond = null;

    GameObject m_PreBtn = null;
    GameObject m_GetBtn = null;
    GameObject m_FetterLabel = null;
    GameObject m_Arrow = null;

    int m_CurMagicModelID = 0;

    UIWidget m_MagicModelShow = null;

    void Awake()
    {
        
        GameObject obj = gameObject;
        m_PreBtn = obj.FindCom("BtnWatch");
        m_GetBtn = obj.FindCom("BtnGet");
        m_Arrow = obj.FindCom("Arrow");
        m_MagicName = obj.FindThenScript<UILabel>("MagicInfo/MagicName");
        m_MagicIcon = obj.FindThenScript<UITexture>("MagicInfo/Icon");
        m_MagicGrade = obj.FindThenScript<UISprite>("MagicInfo/MagicGrade");
        m_Colleted = obj.FindThenScript<UISprite>("MagicInfo/Collect");
        m_FetterLabel = obj.FindCom("MagicInfo/MagicFetter/Fetter");
        m_FetterName = m_FetterLabel.GetComponent<UILabel>();
        m_AccessFirst = obj.FindThenScript<UILabel>("MagicInfo/Channel/Label1");
        m_AccessSecond = obj.FindThenScript<UILabel>("MagicInfo/Channel/Label2");
        // The "Bg" sprite is kept as a UIWidget and is the widget passed to AddMagicModel.
        m_MagicModelShow = obj.FindThenScript<UISprite>("Bg");
        UIEventListener.Get(m_PreBtn).onClick = (a) => ClickPreBtnEvent();
        UIEventListener.Get(m_GetBtn).onClick = (a) => ClickGetBtnEvent();
        UIEventListener.Get(m_FetterLabel).onClick = (a) => ClickFetterEvent();      
    }

    void ClickFetterEvent()
    {
        FetterMagicEquipConditionCfg condition = null;
        FetterMagicEquipConditionCfg nextCondition = null;

        List<FetterMagicEquipConditionCfg> cfgList = FetterMagicEquipConditionCfgHelper.instance.GetAllCfg();
        // Uses the same match rule as MagicHandbookFetterView.UpdateView: the item id is listed as
        // a string and the hero model equals the main role's. The last match is kept because break
        // leaves only the inner loop. When nothing matches, the tip from config text 819 is shown
        // instead of opening the popup.
        for (int i = 0; i < cfgList.Count; i++)
        {
            foreach (string id in cfgList[i].ItemModelId)
            {
                if (id == m_CurMagicModelID.ToString())
                {
                    if(cfgList[i].HeroModelID == GameData.MainRole.ModelID)
                    {
                        condition = cfgList[i];
                        break;
                    }
                    
                }
            }
        }

        if (condition != null)
        {
            nextCondition = FetterMagicEquipConditionCfgHelper.instance.GetCfg(condition.NextID.ToString());
        }

        if (condition == null)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("819").Text);
        }
        else
        {
            MagicHandbookFetterLogic.Show(m_CurMagicModelID);
        }
    }

    void ClickPreBtnEvent()
    {
        MagicMainLogic.Instance().OnClickBtnWatch(m_CurMagicModelID);
    }

    void ClickGetBtnEvent()
    {
        ItemGainLogic.Show(m_CurMagicModelID);
    }
        
    public void ShowItem(int modelId,bool showArrow)
    {
        m_CurMagicModelID = modelId;
        ShowMagic(showArrow);
    }

    private void ShowMagic(bool showArrow)
    {
        m_Arrow.SetActive(showArrow);
        // modelId must name a MagicCfg item; the as-cast gives null for anything else.
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(m_CurMagicModelID) as MagicCfg;
        m_MagicName.text = cfg.name;

        // The collected state only switches the sprite between "MagicColl" and "MagicUnColl".
        if (MagicUtil.CheckMagicGeted(m_CurMagicModelID))
        {
            m_Colleted.spriteName = "MagicColl";
        }
        else
        {
            m_Colleted.spriteName = "MagicUnColl";
        }

        MagicUtil.AddMagicModel(m_MagicModelShow, cfg.modleId, m_MagicIcon.transform.Find("parent"),true, 200);
        

        m_MagicGrade.spriteName = cfg.qualityName;

        FetterMagicEquipConditionCfg condition = null;
        List<FetterMagicEquipConditionCfg> cfgList = FetterMagicEquipConditionCfgHelper.instance.GetAllCfg();
        // Unlike the click handler, this scan ignores HeroModelID, so the label names the last
        // config listing this item for any hero. The click may still find no fetter for the
        // current role.
        for (int i = 0; i < cfgList.Count; i++)
        {
            foreach (string id in cfgList[i].ItemModelId)
            {
                if (id == m_CurMagicModelID.ToString())
                {
                    condition = cfgList[i];
                    break;
                }
            }
        }

        m_FetterName.text = string.Empty;
        if (condition!=null)
        {
            // [u]…[/u] is NGUI underline markup, marking the name as the clickable fetter link.
            m_FetterName.text = "[u]" + condition.FettersName + "[/u]";
        }


        ItemGainCfg gainCfg = ItemGainCfgHelper.instance.GetCfg(m_CurMagicModelID.ToString());
        // Both access labels are cleared first so a reused item keeps no old text. Only the first
        // label is refilled, from the gain config keyed by the id string.
        m_AccessSecond.text = string.Empty;
        m_AccessFirst.text = string.Empty;

        if (gainCfg != null)
        {
            m_AccessFirst.text = gainCfg.gainDesc;
        }
    }
}
