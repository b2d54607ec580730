/*
 * Drives one skill slot on the role screen. Init caches the icon and effect children of the slot's
 * own transform and hooks a press listener. SetData loads the skill's config and draws the icon,
 * grayed for level 0 and hidden for negative levels. Pressing the slot shows a skill tip anchored
 * to it, and releasing hides the tip. Init guards itself so that it runs once, which lets SetData
 * and circularIcon work even before Awake.
 */
using UnityEngine;
using NSGameData;
using GameFramework;
using MultiTasks;

/// <summary>
///技能（强化与成就）界面上10个技能的逻辑。
/// </summary>  
public class  CareerSkillPart:MonoBehaviour
{
    private const string PATH = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_CareerSkill.prefab";

    public UIAnchor.Side tipSide = UIAnchor.Side.Center;

    #region 资源引用

    private Transform part = null;
    private GameObject icon = null;
    private GameObject effect = null;

    #endregion

    #region 数据缓存

    private GameObject tipParent = null; //技能Tip的挂载点

    private SkillItem skill = null;

    private SkillCfg cfg = null;

    #endregion

    public int order = 0;

    public SkillItem Data
    {
        get { return skill; }
    }

    private bool IsSimpleDetail = false;

    #region Create
    static GameObject m_Prefab = null;

    public static string GetIconPrefab()
    {
        return PATH;
    }
    #endregion

    #region 生命周期
    void Awake()
    {
        Init();
    }

    private void Init()
    {
        // part doubles as the "already initialized" flag, so repeated calls do nothing.
        if (null != part)
            return;
        part = transform;

        icon = part.Find("bg/circular/icon/Icon").gameObject;
        effect = part.Find("Fx_SkillIcon").gameObject;



        GoEventHelper.GetEvtListener(part.gameObject).onPress = ItemOnPress;
    }

    #endregion

    /// <summary>
    /// 鼠标按下，显示Tip，松开，移除Tip
    /// </summary>
    public void ItemOnPress(GameObject go, bool state)
    {
        if (state)
            RoleSkillIconTip.Show(skill, tipParent, part.gameObject, tipSide, IsSimpleDetail);
        else
            RoleSkillIconTip.Hide();
    }

    public void SetData(SkillItem skill, GameObject tipParent, bool isCir, bool IsSimpleDetail = false)
    {
        this.IsSimpleDetail = IsSimpleDetail;
        this.tipParent = tipParent;
        Init();
        // isCir switches the circular background on or off.
        part.Find("bg").gameObject.SetActive(isCir);
        effect.SetActive(false);
        this.skill = skill;

        cfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skill.SkillId);

        // A missing config only reports an error. The background, effect and stored skill are
        // already set at this point, but the icon is left as it was.
        if (cfg == null)
        {
            GameUtil.ShowError("Skill表没有id为" + skill.SkillId + "的数据");
            return;
        }

        // A negative level hides the whole slot, while level 0 stays visible with a gray icon.
        if (skill.Level < 0)
        {
            part.gameObject.SetActive(false);
            return;
        }

        GameUtil.LoadHeadIcon(icon, cfg.icon);

        GameUtil.GraySprite(icon.gameObject, skill.Level < 1);
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    public void PlayEffect()
    {
        // Turning the effect off before on restarts it if it is already playing; it is hidden
        // again after the 0.2 delay passed to AsynUITask.Run.
        effect.SetActive(false);
        effect.SetActive(true);
        AsynUITask.Run(0.2f, () =>
        {
            effect.SetActive(false);
        });

    }

    /// <summary>
    /// 强化的技能格子为Cir
    /// </summary>
    public void circularIcon()
    {
        Init();   //有可能设置在这个函数之前根价没有初始化，所以需要Init一下
        gameObject.FindCom("icon").SetVisible(false);

    }

    #region 其它

    public bool Active
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    #endregion
}
