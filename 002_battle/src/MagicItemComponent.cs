/*
 * A cell of the main magic list that renders either a toggle button or a magic card, depending on
 * whether ShowItem gets a null item. The card shows a quality frame, attack-type sign, level and
 * icon. It also shows marks for selection, being in battle, being newly composed, and piece
 * composing progress, all read from MagicMainLogic and config helpers. Clicks on the card or the
 * toggle change state on MagicMainLogic and refresh the whole view through its UpdateView. After
 * that, the optional callback passed to ShowItem runs.
 */
using UnityEngine;
using NSGameData;
using System;
using GameFramework;

public class MagicItemComponent : MonoBehaviour
{
    private tagItemData m_CurMagic;

    private GameObject m_MagicItem;
    private GameObject m_MagicCheck;

    private UISprite m_Border;
    private UITexture m_Icon;
    private UILabel m_Level;
    private UISprite m_Type;
    private GameObject m_Select;
    private GameObject m_FightMark;
    private GameObject m_NewMagic;
    private GameObject m_CanCompose;
    private GameObject m_CannotCompose;
    private GameObject m_PieceMark;

    private Action m_ClickMagicEvent;

    /// <summary>
    /// Only the BtnMore toggle and the card's Bg child are given click handlers.
    /// </summary>
    private void Awake()
    {
        m_MagicItem = gameObject.FindCom("info");
        m_MagicCheck = gameObject.FindCom("BtnMore");

        m_Border = m_MagicItem.FindThenScript<UISprite>("Frame");
        m_Icon = m_MagicItem.FindThenScript<UITexture>("Icon");
        m_Level = m_MagicItem.FindThenScript<UILabel>("Level");
        m_Type = m_MagicItem.FindThenScript<UISprite>("Sign");
        m_Select = m_MagicItem.FindCom("Select");
        m_FightMark = m_MagicItem.FindCom("Fight");
        m_NewMagic = m_MagicItem.FindCom("New");
        m_CanCompose = m_MagicItem.FindCom("cancompose");
        m_CannotCompose = m_MagicItem.FindCom("cannotcompose");
        m_PieceMark = m_MagicItem.FindCom("piece");

        UIEventListener.Get(m_MagicCheck).onClick = (GameObject o) =>
        {
            ClickCheckEvent();
        };

        UIEventListener.Get(m_MagicItem.FindCom("Bg")).onClick = (GameObject o) =>
        {
            ClickMagicEvent();
        };
    }

    /// <summary>
    /// Selecting a magic marks only the right side for update before firing.
    /// MagicMainLogic.SetSelectMagic also switches to the upgrade view when the magic is a piece.
    /// </summary>
    private void ClickMagicEvent()
    {
        MagicMainLogic.Instance().SetSelectMagic(m_CurMagic.id);
        MagicMainLogic.Instance().SetOnlyUpdateRightView(true);
        MagicMainLogic.Instance().UpdateView();
        if (null != m_ClickMagicEvent)
        {
            m_ClickMagicEvent();
        }
    }

    /// <summary>
    /// Flips the shared check-more state; both branches refresh the view before the callback runs.
    /// </summary>
    private void ClickCheckEvent()
    {
        if (MagicMainLogic.Instance().GetCheckMoreState())
        {
            MagicMainLogic.Instance().SetCheckMoreState(false);
            MagicMainLogic.Instance().UpdateView();
        }
        else
        {
            MagicMainLogic.Instance().SetCheckMoreState(true);
            MagicMainLogic.Instance().UpdateView();
        }

        if (null != m_ClickMagicEvent)
        {
            m_ClickMagicEvent();
        }
    }

    public void ShowItem(tagItemData item, Action action)
    {
        m_CurMagic = item;
        m_ClickMagicEvent = action;
        ShowView();
    }

    private void ShowView()
    {
        if (m_CurMagic == null)
        {
            ShowCheckBtn();
        }
        else
        {
            ShowMagicItem();
        }
    }

    /// <summary>
    /// The label shows one of two configured texts depending on the current check-more state, and
    /// the card half is hidden.
    /// </summary>
    private void ShowCheckBtn()
    {
        m_MagicCheck.SetActive(true);
        var label = m_MagicCheck.FindThenScript<UILabel>("Label");

        if (MagicMainLogic.Instance().GetCheckMoreState())
        {
            label.text = CodeChineseHelper.instance.GetCfg("787").Text;
        }
        else
        {
            label.text = CodeChineseHelper.instance.GetCfg("822").Text;
        }

        m_MagicItem.SetActive(false);
    }

    private void ShowMagicItem()
    {
        m_MagicCheck.SetActive(false);
        m_MagicItem.SetActive(true);
        // A direct cast, so a config that is not a MagicCfg throws InvalidCastException instead of
        // yielding null.
        var cfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(m_CurMagic.modelId);
        var border = SpriteUtil.GetGoodsQuality(cfg.quality);
        m_Border.spriteName = border;
        m_Type.spriteName = RoleCfgHelper.instance.GetAttackTypeStr(cfg.attackType);
        // Level 12 shows as Lv.12. ShowPieceState runs later and blanks this text for pieces, so
        // that call must stay after this one.
        m_Level.text = "Lv." + m_CurMagic.GetLevel();
        GameUtil.LoadHeadIcon(m_Icon, cfg.icon, ViewID.Invaild);

        ShowSelectState();
        ShowFightState();
        ShowMagicNewState();
        ShowPieceState(cfg);
    }

    private void ShowSelectState()
    {
        // Compares the string ID with the selection held by MagicMainLogic, so the selected cell
        // shows the mark once the view refreshes.
        if (m_CurMagic.id == MagicMainLogic.Instance().GetSelectMagic())
        {
            m_Select.SetActive(true);
        }
        else
        {
            m_Select.SetActive(false);
        }
    }

    private void ShowFightState()
    {
        m_FightMark.SetActive(MagicUtil.CheckMagicBattle(m_CurMagic.id));
    }

    private void ShowMagicNewState()
    {
        m_NewMagic.SetActive(MagicMainLogic.Instance().CheckMagicInNewCompose(m_CurMagic.id));
    }

    private void ShowPieceState(MagicCfg cfg)
    {
        if (cfg.magicType == (int)MagicType.Piece)
        {
            m_PieceMark.SetActive(true);
            m_Level.text = string.Empty;
            var ownerCount = m_CurMagic.count;
            var needCount = cfg.composeNeedNum;
            // Owning 3 of 10 needed shows the cannot-compose mark with 3/10; owning 10 or more
            // shows the can-compose mark without a counter.
            if (ownerCount < needCount)
            {
                m_CanCompose.SetActive(false);
                m_CannotCompose.SetActive(true);
                m_CannotCompose.FindThenScript<UILabel>("label").text = ownerCount + "/" + needCount;
            }
            else
            {
                m_CanCompose.SetActive(true);
                m_CannotCompose.SetActive(false);
            }
        }
        else
        {
            // Non-piece magics hide all three piece marks, so a reused cell keeps none from an
            // earlier piece.
            m_PieceMark.SetActive(false);
            m_CanCompose.SetActive(false);
            m_CannotCompose.SetActive(false);
        }
    }

    private void OnDestroy()
    {

    }
}
