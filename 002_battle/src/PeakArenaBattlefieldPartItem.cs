/*
 * Shows one row of the arena battle record list. Awake caches the child widgets, remembers the
 * name label's starting width and the extra group's starting position, and wires the replay button
 * and head clicks. ShowItem stores an ArenaRecord and redraws the row. Both click handlers read
 * that stored record, so ShowItem has to run before any click is handled. The replay button opens
 * the detail view, and the head opens the player's role info view.
 */
using LuaInterface;
using PeakArenaService;
using UnityEngine;

public class PeakArenaBattlefieldPartItem : MonoBehaviour
{
    // Button part
    private GameObject m_CheckBtn;

    // Left part
    private UISprite m_Result;
    private UISprite m_UpOrDown;
    private UILabel m_ChangeNum;
    private UILabel m_Time;

    // Middle part
    private GameObject m_ExtraObj;
    private GameObject m_VipObject;
    private UILabel m_VipLevel;
    private UISprite m_FashionMark;
    private UILabel m_FightValue;
    /// <summary>
    /// Saved in Awake as the baseline for shifting the extra group when a longer or shorter name
    /// changes the label width.
    /// </summary>
    private int m_NameOriginalLength;
    private Vector3 m_ExtraOriginalPos;

    // Player infor part
    private UILabel m_PlayerName;
    private UILabel m_PlayerLevel;
    private UITexture m_PlayerIcon;
    private UISprite m_PlayerBox;
    private GameObject m_HeadClick;

    private ArenaRecord m_CurBattlefield;

    private void Awake()
    {
        m_CheckBtn = transform.Find("BtnReplay").gameObject;
        m_Result = transform.Find("Result").GetComponent<UISprite>();
        m_UpOrDown = transform.Find("IconUp").GetComponent<UISprite>();
        m_ChangeNum = transform.Find("PlaceUp").GetComponent<UILabel>();
        m_Time = transform.Find("Time").GetComponent<UILabel>();
        m_ExtraObj = transform.FindCom("extra");
        // The starting position is kept so each redraw moves the group from the same base and
        // offsets do not add up across records.
        m_ExtraOriginalPos = m_ExtraObj.transform.localPosition;
        m_VipObject = transform.FindCom("extra/vip");
        m_VipLevel = m_VipObject.FindThenScript<UILabel>("VipLevel");
        m_FashionMark = transform.FindCom("extra/fashion/sign").GetComponent<UISprite>();
        m_FightValue = transform.FindCom("Power/Label").GetComponent<UILabel>();
        m_HeadClick = transform.FindCom("Head");
        m_PlayerBox = transform.Find("Head/bg").GetComponent<UISprite>();
        m_PlayerIcon = transform.Find("Head/Icon").GetComponent<UITexture>();
        m_PlayerLevel = transform.Find("Level").GetComponent<UILabel>();
        m_PlayerName = transform.Find("PlayerName").GetComponent<UILabel>();
        m_NameOriginalLength = m_PlayerName.width;

        UIEventListener.Get(m_CheckBtn).onClick = (GameObject a) =>
        {
            ClickCheckBtnEvent();
        };
        UIEventListener.Get(m_HeadClick).onClick = (GameObject a) =>
        {
            ClickPlayerIconEvent();
        };
    }

    private void ClickCheckBtnEvent()
    {
        // Passes the record's id and win flag on to the detail flow.
        PeakArenaBattlefieldDetailLogic.Show(m_CurBattlefield.recordId, m_CurBattlefield.win);
    }

    private void ClickPlayerIconEvent()
    {
        // The role info view gets a fixed head frame and career type 1, and empty group fields,
        // because the record supplies neither.
        ChatRoleInfoData chatRoleInfoData = new ChatRoleInfoData();
        chatRoleInfoData.userId = m_CurBattlefield.userId;
        chatRoleInfoData.userName = m_CurBattlefield.name;
        chatRoleInfoData.level = m_CurBattlefield.level;
        chatRoleInfoData.groupId = string.Empty;
        chatRoleInfoData.groupName = string.Empty;
        chatRoleInfoData.headImage = m_CurBattlefield.headImage;
        chatRoleInfoData.headbox = "head_TouXiangDi_02";
        chatRoleInfoData.careerType = 1;
        chatRoleInfoData.vipLv = (int)m_CurBattlefield.vipLv;
        chatRoleInfoData.fashionUsage = m_CurBattlefield.fashionUsed;
        chatRoleInfoData.sex = (int) m_CurBattlefield.gender;
        chatRoleInfoData.power = m_CurBattlefield.fighting;

        ChatRoleInfoLogic.ShowChatRoleInfoView(chatRoleInfoData, false);
    }

    public void ShowItem(ArenaRecord record)
    {
        m_CurBattlefield = record;
        UpdateView();
    }

    private void UpdateView()
    {
        // Left Part
        if (m_CurBattlefield.win)
        {
            m_Result.spriteName = "ect_MiJing_Sheng";
        }
        else
        {
            m_Result.spriteName = "ect_MiJing_Bai";
        }

        // The row shows the size of the rank change, and the arrow shows its direction. placeUp -3
        // gives "3" with the down sprite, and 0 hides both.
        int placeChange = Mathf.Abs(m_CurBattlefield.placeUp);
        if (placeChange != 0)
        {
            m_ChangeNum.gameObject.SetActive(true);
            m_UpOrDown.gameObject.SetActive(true);

            m_ChangeNum.text = placeChange.ToString();
            if (m_CurBattlefield.placeUp > 0)
            {
                m_UpOrDown.spriteName = "ect_up";
            }
            else
            {
                m_UpOrDown.spriteName = "ect_down";
            }
        }
        else
        {
            m_ChangeNum.gameObject.SetActive(false);
            m_UpOrDown.gameObject.SetActive(false);
        }

        // The time text is relative to the current server time, as worked out by GetTimeString.
        m_Time.text = GetTimeString(m_CurBattlefield.time);

        // Middle Part
        m_PlayerName.text = m_CurBattlefield.name;
        m_PlayerLevel.text = string.Empty + m_CurBattlefield.level;
        // The head texture is loaded by name: the sprite name from the head config for this image
        // id, with ".png" added.
        var headCfg = HeadCfgHelper.GetHeadCfgByImageId(m_CurBattlefield.headImage);
        Texture2D t = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D)) as Texture2D;
        m_PlayerIcon.mainTexture = t;
        m_PlayerBox.spriteName = "head_TouXiangDi_02";

        // Extral View
        ShowExtraView((int) m_CurBattlefield.vipLv,
            (eSex) m_CurBattlefield.gender,
            m_CurBattlefield.fashionUsed,
            m_CurBattlefield.fighting);
    }

    private void ShowExtraView(int vipLevel, eSex sex, FashionService.FashionUsed fashion, int fight)
    {
        // fashion mark
        if (fashion != null && fashion.SuitId != 0)
        {
            m_FashionMark.gameObject.SetActive(true);
            var cfg = FashionHelperExt.GetFashionIconCfg(fashion, sex);
            if (cfg != null)
            {
                m_FashionMark.spriteName = cfg.icon;
            }
        }
        else
        {
            m_FashionMark.gameObject.SetActive(false);
        }

        // vip level
        int level = vipLevel;
        // VIP level 0 hides the VIP badge. The label text is still set.
        m_VipObject.SetActive(!(level == 0));
        m_VipLevel.text = level.ToString();

        // adjust extra object
        int delta = m_PlayerName.width - m_NameOriginalLength;
        m_ExtraObj.transform.localPosition = new Vector3(m_ExtraOriginalPos.x + delta, m_ExtraOriginalPos.y, m_ExtraOriginalPos.z);
        // The UITable is told to reposition so its children are laid out again after the
        // visibility changes above.
        m_ExtraObj.GetComponent<UITable>().repositionNow = true;

        // fight
        m_FightValue.text = fight.ToString();
    }

    // Time string
    private string GetTimeString(long timeStamp)
    {
        long now = TimeUtil.GetServerTime();
        // The gap is computed in seconds from the millisecond values. A timestamp up to 60 s old,
        // or one in the future, gets the key 706 text.
        long span = (now - timeStamp) / 1000;

        if (span <= 60)
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("706").Text;
        else if (span > 60 && span <= 3600)
            return span/60 + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("181").Text;
        else if (span > 3600 && span <= 86400)
            return span/3600 + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("180").Text;
        else if (span > 86400)
            return span/86400 + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("179").Text;

        return "错误数据";
    }
}
