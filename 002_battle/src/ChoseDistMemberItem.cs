/*
 * Shows one group member as a candidate to receive an item: head, frame, level, name, damage and a
 * damage bar that Update fills step by step. Awake binds the widgets, so UpdateItem must come
 * after it; each UpdateItem resets the bar animation and rebinds the click handler. Clicking a
 * member who cannot receive the item only shows a tip. Otherwise a yes/no box confirms, a
 * CHOSE_DIST_ROLE request names the member, and the caller's refresh callback runs when the reply
 * arrives.
 */
using UnityEngine;
using System;
public class ChoseDistMemberItem : MonoBehaviour {

    UITexture m_HeadIcon;
    UISprite m_HeadBox;
    UILabel m_Lv;
    UILabel m_RoleName;
    UILabel m_Damage;
    UISlider m_Slider;

    /// <summary>
    /// The fill fraction the bar climbs to; Update stops stepping once the slider value reaches or
    /// passes it.
    /// </summary>
    float targetValue;

    float timeStart;
    float timePeroid;

    /// <summary>
    /// This is added to timeStart every frame, and timeDatle is 1, so the second frame after a
    /// reset crosses timePeroid. The bar therefore steps once every two frames rather than by
    /// elapsed time.
    /// </summary>
    float intervale = 0.9f;
    float timeDatle = 1f;
    // Use this for initialization
    void Awake()
    {
        bindElement();
    }



    public void SetActive(bool p)
    {
        gameObject.SetActive(p);
    }

    public void UpdateItem(GroupCopyAdmin.MemberInfo memberInfo, long maxDamage,string chaterID,int itemID,Action refreshCallBack)
    {
        gameObject.SetActive(true);
        m_HeadIcon.mainTexture = SpriteUtil.GetHeadImageTexture(memberInfo.headIcon);
        SpriteUtil.SetHeadFrameImage(m_HeadBox, memberInfo.headbox);
        m_Lv.text = memberInfo.lv.ToString();
        // A member who cannot receive the item gets the name wrapped in NGUI colour tags, shown in
        // red.
        if (!memberInfo.canDist)
        {
            m_RoleName.text = String.Format("[ff0000]{0}[-]", memberInfo.roleName);
        }
        else
        {
            m_RoleName.text = memberInfo.roleName;
        }
        float progess;
        // Zero damage or a zero max sets the bar straight to empty and avoids dividing by zero. It
        // also keeps 0 away from the ###,### format, which prints nothing for 0.
        if (maxDamage == 0 || memberInfo.damage == 0)
        {
            targetValue = 0;
            m_Slider.value =0;
            m_Damage.text = "0";
        }
        else
        {
            // The target is this member's share of the max; for example, 500 of 2000 gives 0.25.
            // The bar restarts from 0 and counts up.
            progess = (float)memberInfo.damage / (float)maxDamage;
            targetValue = progess;
            timeStart = Time.time;
            timePeroid = timeStart + timeDatle;
            m_Slider.value = 0;
            m_Damage.text =memberInfo.damage.ToString("###,###");
        }
        SetItemClickDelegate(memberInfo, chaterID, itemID,refreshCallBack);
    }

    void SetItemClickDelegate(GroupCopyAdmin.MemberInfo data, string chaterID, int itemID, Action refreshCallBack)
    {
        gameObject.SetOnClick((a) =>
        {
            if (!data.canDist)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("552").Text);
                return;
            }
            string itemName = ItemCfgHelper.instance.GetConfig(itemID).name;
            string tips = String.Format(ChoseDistMemberLogic.choseDistTips, itemName, data.roleName);
            UIMsgBox msgBox = UIMsgBox.Show(tips, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("553").Text, eMsgBoxType.MB_YESNO);
            msgBox.SetRightBtnClickedDelegate((e) =>
            {
                SendApplyMsg(chaterID, itemID, data.useID, refreshCallBack);
            });
        });
    }

    void SendApplyMsg(string chaterID, int itemID, string useID, Action refreshCallBack)
    {
        GroupCopyAdmin.GroupCopyAdminComReqMsg reqMsg = NetMsg_GroupCopyAdmin.getCommonReqMsg(GroupCopyAdmin.RequestType.CHOSE_DIST_ROLE);
        GroupCopyAdmin.ChaterDamageReqMsg itemData = new GroupCopyAdmin.ChaterDamageReqMsg();
        itemData.itemID = itemID;
        itemData.mapId = chaterID;
        GroupCopyAdmin.ChoseDistRewardData choseDistReward = new GroupCopyAdmin.ChoseDistRewardData();
        choseDistReward.itemData = itemData;
        choseDistReward.roleID = useID;
        reqMsg.choseDistReward = choseDistReward;
        Action<GroupCopyAdmin.GroupCopyAdminComRspMsg> callback=(rspMsg)=>{
            // The refresh callback runs on any reply; the response itself is not read here.
            refreshCallBack();
        };
        NetMsg_GroupCopyAdmin.Send(reqMsg, callback);
    }

    void bindElement()
    {
        m_HeadIcon = gameObject.FindCom("item/Item/Texture").GetComponent<UITexture>(); 
        m_HeadBox = gameObject.FindCom("item/Item/Sprite").GetComponent<UISprite>();
        m_RoleName = gameObject.FindCom("item/Item/Name").GetComponent<UILabel>();
        m_Lv = gameObject.FindCom("item/Item/Level/Lv").GetComponent<UILabel>();
        m_Damage = gameObject.FindCom("item/Item/Tips/Damage").GetComponent<UILabel>();
        m_Slider = gameObject.FindCom("item/Progress").GetComponent<UISlider>();
    }

    void Update()
    {
        if (m_Slider.value >= targetValue)
        {
            return;
        }
        timeStart += intervale;
        if (timeStart < timePeroid)
        {
            return;
        }
        if (m_Slider.value < targetValue)
        {
            timeStart = Time.time;
            timePeroid = timeStart + timeDatle;
            m_Slider.value += 0.1f;
        }
    }
}
