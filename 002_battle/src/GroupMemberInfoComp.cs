/*
 * Shows one guild member in a list cell. Awake looks up the child labels and sprites once.
 * UpdateWithData fills them from a GroupMemberData and keeps the member's user id. SetClickAction
 * makes a click anywhere on the cell pass that stored id to a callback. The id is read when the
 * click happens, so a reused cell reports whichever member it last displayed.
 */
using System;
using UnityEngine;


/// <summary>
/// 工会成员(列表)
/// </summary>
public class GroupMemberInfoComp : BaseCell
{
    private GameObject root;
    /// <summary>
    /// 角色等级
    /// </summary>
    private UILabel lvLabel;
    /// <summary>
    /// vip等级
    /// </summary>
    private UILabel vipLabel;
    /// <summary>
    /// 角色名字
    /// </summary>
    private UILabel nameLabel;
    /// <summary>
    /// 职位
    /// </summary>
    private UILabel posLabel;
    /// <summary>
    /// 累计贡献
    /// </summary>
    private UILabel donateLabel;
    /// <summary>
    /// 在线
    /// </summary>
    private UILabel onlineLabel;

    /// <summary>
    /// 头像
    /// </summary>
    private GameObject headGO;
    /// <summary>
    /// 角色图标
    /// </summary>
    private UISprite careerSprite;
    private UISprite headBoxSprite;

    /// <summary>
    /// Id of the member last given to UpdateWithData. It is null until data has been set.
    /// </summary>
    private string userId;
    void Awake()
    {
        BindViewElements();
    }

    private void BindViewElements()
    {
        root = this.gameObject;

        // Level, VIP, portrait, career badge and frame all sit under the "TouXiang" child. The
        // other labels are searched from the cell root, so the two lookups of "Label" find
        // different objects.
        GameObject headBase = root.FindCom("TouXiang");
        lvLabel = headBase.FindThenScript<UILabel>("Label");
        vipLabel = headBase.FindThenScript<UILabel>("Vip");
        headGO = headBase.FindCom("Icon");
        careerSprite = headBase.FindThenScript<UISprite>("JiaoBiao");
        headBoxSprite = headBase.FindThenScript<UISprite>("Kuang");

        nameLabel = root.FindThenScript<UILabel>("Label");
        posLabel = root.FindThenScript<UILabel>("Label2/Label");
        donateLabel = root.FindThenScript<UILabel>("Label1/Label");
        onlineLabel = root.FindThenScript<UILabel>("Label3/Label");
    }

    public void UpdateWithData(GroupMemberData info)
    {
        if (this.gameObject == null || info == null)
        {
            return;
        }

        userId = info.UserId;
        // The level text is a format string from config entry "660", with the level passed as its
        // first argument.
        lvLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("660").Text, info.Level);
        // A VIP level of 0 or below shows nothing; for example, 5 shows "V5".
        vipLabel.text = info.VipLevel <= 0 ? string.Empty : string.Format("V{0}", info.VipLevel);
        var cfg = CONFIG_role.RoleCfg.GetByKey(info.TemplateId);
        // When no role template matches TemplateId, the career sprite is left unchanged.
        if (cfg != null)
        {
            careerSprite.spriteName = SpriteUtil.GetCareerIcon(cfg.qualityId);
        }
        GameUtil.LoadHeadIconByTempID(headGO, info.HeadId);

        SpriteUtil.SetHeadFrameImage(headBoxSprite, info.HeadBox);

        nameLabel.text = info.Name;
        // The position text is looked up by a key built from Post; for example, Post 2 gives
        // "Guild_pos_2".
        posLabel.text = ChineseCfgHelper.instance.GetString(string.Format("Guild_pos_{0}", info.Post));
        donateLabel.text = info.TotalContribution.ToString();
        var onlineKey = info.isOnline() ? "Guild_online" : "Guild_offline";
        onlineLabel.text = ChineseCfgHelper.instance.GetString(onlineKey);
    }

    public void SetClickAction(Action<string> action)
    {
        if (action == null)
        {
            return;
        }

        // This assigns onClick rather than adding to it, so only the latest action stays. A null
        // action returns early and leaves any earlier handler in place.
        UIEventListener.Get(this.gameObject).onClick = delegate(GameObject a)
        {
            action.Invoke(userId);
        };
    }
} 
