/*
 * Drives one row in a guild list used for joining, showing a guild's icon, name, level, member
 * count against its level cap, rank and declaration, plus an apply button. Awake binds the child
 * widgets and hooks up the button. UpdateItem stores the GroupSimpleInfo the row shows, and
 * setApplyBtnHandler supplies the callback that receives that guild's id on click. DisableBtn and
 * LightenBtn switch the button between grayed-and-disabled and active, each with its own label
 * text.
 */
using System;
using GameFramework;
using groupproto;
using UnityEngine;


public class GroupJoinGuildItem : MonoBehaviour
{
    /// <summary>
    /// 公会icon
    /// </summary>
    private UITexture headIcon;
    /// <summary>
    /// 公会名字
    /// </summary>
    private UILabel nameLabel;
    /// <summary>
    ///  公会等级
    /// </summary>
    private UILabel levelLabel;
    /// <summary>
    ///  公会人数
    /// </summary>
    private UILabel memberNumLabel;
    /// <summary>
    ///  公会排名
    /// </summary>
    private UILabel rankLaebl;
    /// <summary>
    ///  个性宣言
    /// </summary>
    private UILabel descLabel;
    /// <summary>
    ///  申请按钮
    /// </summary>
    private UIButton applyBtn;
    /// <summary>
    /// 申请按钮的label
    /// </summary>
    private UILabel applyBtnLabel;
    /// <summary>
    /// 公会信息
    /// </summary>
    private GroupSimpleInfo info = null;
    /// <summary>
    /// 按钮点击回调
    /// </summary>
    private Action<string> callback = null;

    /// <summary>
    /// The callback is read when the button is clicked, so replacing it affects only later clicks.
    /// </summary>
    public void setApplyBtnHandler(Action<string> _callback)
    {
        callback = _callback;
    }

    void Awake()
    {
        BindElements();
            
    }

    private void BindElements()
    {
        GameObject _gameObject = this.gameObject;
        this.headIcon = _gameObject.FindThenScript<UITexture>("Head/Icon");
        this.nameLabel = _gameObject.FindThenScript<UILabel>("Label1");
        this.levelLabel = _gameObject.FindThenScript<UILabel>("Label2");
        this.memberNumLabel = _gameObject.FindThenScript<UILabel>("Label3");
        this.rankLaebl = _gameObject.FindThenScript<UILabel>("Label4");
        this.descLabel = _gameObject.FindThenScript<UILabel>("Label5/input");
        this.applyBtn = _gameObject.FindThenScript<UIButton>("JiaRu");
        this.applyBtnLabel = _gameObject.FindThenScript<UILabel>("JiaRu/Label");
        // A click does nothing until both a callback and an info have been set; then the stored
        // guild's groupId is passed to the callback.
        UIUtility.SetButtonEventDelegate(this.applyBtn, () =>
        {
            if(this.callback != null)
            {
                if(this.info != null)
                {
                    this.callback(info.groupId);
                }
            }
        }, true);
    }

    public void UpdateItem(GroupSimpleInfo _info)
    {
        // A null info leaves the row showing its previous guild, and the click target stays
        // unchanged.
        if (_info == null)
        {
            return;
        }
        this.info = _info;
        //更新公会icon
        this.headIcon.GetComponent<UITexture>().mainTexture = GroupUtil.LoadGroupIcon(this.info.headIcon);
        //更新公会名称
        this.nameLabel.text = this.info.groupName;
        //更新公会等级
        this.levelLabel.text = "Lv " + this.info.groupLevel;
        //公会人数

        GroupLevelCfg cfg = ICfgHelper<GroupLevelCfgHelper, GroupLevelCfg>.instance.GetCfg(this.info.groupLevel);
        // Without a level config the cap shows as 0, so a guild with 12 members reads 12/0.
        int memberLimit = cfg != null ? cfg.MaxMemberLimit : 0;
        
        this.memberNumLabel.text = string.Format("{0}/{1}", this.info.groupMemberNum, memberLimit);
        //等级排名
        if (this.info.rankIndex == -1)
        {
            // A rankIndex of -1 shows text from the CodeChinese config instead of a number.
            this.rankLaebl.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("295").Text;
        }
        else
        {
            this.rankLaebl.text = this.info.rankIndex.ToString();
        }
        //公会个人宣言
        this.descLabel.text = this.info.groupDeclaration;
    }
    
    /// <summary>
    ///  禁用申请按钮
    /// </summary>
    public void DisableBtn()
    {
        // Grays the button, turns off its UIButton component and sets the label text from the
        // CodeChinese config.
        GameUtil.GrayBtn(this.applyBtn,true);
        this.applyBtn.enabled = false;
        this.applyBtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("31").Text;
    }
    /// <summary>
    /// 恢复申请按钮
    /// </summary>
    public void LightenBtn()
    {
        
        // Undoes DisableBtn: removes the gray, re-enables the UIButton component and sets a
        // different config text.
        GameUtil.GrayBtn(this.applyBtn,false);
        this.applyBtn.enabled = true;
        this.applyBtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("655").Text;
    }
    
    
}
