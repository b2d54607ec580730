/*
 * One tab in the handbook's left-hand type list. It shows a magic type config's name and icon and
 * lights up when that type is selected. Clicking it sets the selection on MagicHandbookLogic and
 * refreshes the view.
 */
using System;
using LitJson;
using UnityEngine;
using GameFramework;

public class MagicHandbookLeftPartItem : MonoBehaviour
{
    GameObject m_Light = null;
    UILabel m_Name = null;
    UISprite m_Sign = null;

    MagicTypeCfg m_CurCfg = null;
    MagicType m_SelectType = MagicType.SwordType;

    void Awake()
    {
        GameObject obj = gameObject;
        m_Light = obj.FindCom("Light");
        m_Name = obj.FindThenScript<UILabel>("Label");
        m_Sign = obj.FindThenScript<UISprite>("Sign");
        // The handler reads m_CurCfg, so ShowItem must have run before the first click.
        UIEventListener.Get(gameObject).onClick = (a) => ClickLeftButtonEvent();    
    }

    void ClickLeftButtonEvent()
    {        
        MagicHandbookLogic.Instance().SetSelectType((MagicType)m_CurCfg.Id);
        MagicHandbookLogic.Instance().UpdateView();
    }

    public void ShowItem(MagicTypeCfg cfg,MagicType select)
    {
        m_CurCfg = cfg;
        m_SelectType = select;
        ShowMagic();
    }

    private void ShowMagic()
    {
        bool showLight = m_CurCfg.Id == (int)m_SelectType;
        m_Light.SetActive(showLight);

        string strName = m_CurCfg.Name;
        // Turns the literal two-character sequence \n stored in config text into a real line
        // break.
        string nameReplace = strName.Replace("\\n", "\n");
        m_Name.text = nameReplace;

        m_Sign.spriteName = m_CurCfg.Icon;
    }
}
