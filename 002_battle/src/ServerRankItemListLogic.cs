/*
 * Builds and refreshes the server damage-ranking list in the UI. ServerRankItemListLogic creates
 * one ServerRankItemCompoment per ranking entry from a pooled prefab, keyed by zero-based
 * position. On later updates it reuses those rows, adding rows when the list grows and hiding
 * surplus ones when it shrinks. Each component binds its labels, textures and sprites by child
 * path once, at construction. UpdateView then fills them from a GroupCopyArmyDamageInfo and pools
 * its own hero icons the same way. NewItemList must run before UpdateData, because UpdateData
 * reads rankItemDic without creating it.
 */
using System; 
using System.Collections.Generic; 
using UnityEngine;
using UnityEngine.UI; 
using GameFramework;
public class ServerRankItemCompoment
{
    private UILabel m_RankNum;
    private UITexture m_RoleHeadIcon;
    private UISprite m_RoleFrame;
    private UILabel m_RoleName;
    private UILabel m_GroupName;
    private UILabel m_Damage;

    private UILabel m_RoleLv;
    private UITexture m_HeroHeadIcon;
    private GameObject m_Magic;
    private UIGrid m_TeamComtainer;
    private UISprite m_MainHeroHeadFrame;
    private List<UITeamHeroItem> team; 

    private GameObject containerObj;
    /// <summary>
    /// Binds children immediately, so the passed object must already contain every path that
    /// bindElement looks up.
    /// </summary>
    public ServerRankItemCompoment (GameObject itemGoP)
	{
        containerObj = itemGoP;
        bindElement();
	}

    private string GetPerfabItem()
    {
        return "Assets/UIPrefab/Maincity/groupcopy/Part_RankDamageIcon.prefab";
    }

    private void bindElement()
    {
        m_RankNum = containerObj.FindCom("paihang").GetComponent<UILabel>();
        m_RoleHeadIcon = containerObj.FindCom("Icon/Icon").GetComponent<UITexture>();
        m_RoleFrame = containerObj.FindCom("Icon/Kuang").GetComponent<UISprite>();
        m_RoleName = containerObj.FindCom("roleName").GetComponent<UILabel>();
        m_GroupName = containerObj.FindCom("groupName").GetComponent<UILabel>();
        m_Damage = containerObj.FindCom("shanghai/value").GetComponent<UILabel>();
        m_RoleLv = containerObj.FindCom("DuiWu/roleInfo/roleWind/levelLabel").GetComponent<UILabel>();
        m_HeroHeadIcon = containerObj.FindCom("DuiWu/roleInfo/roleWind/Head").GetComponent<UITexture>();
        m_MainHeroHeadFrame = containerObj.FindCom("DuiWu/roleInfo/roleWind/roleHeadkuang").GetComponent<UISprite>();
        m_Magic = containerObj.FindCom("DuiWu/roleInfo/magicWind").gameObject;
        m_TeamComtainer = containerObj.FindCom("DuiWu/Grid").GetComponent<UIGrid>();   
    }

    /// <summary>
    /// index is the rank to display, already one-based from the caller, so position 0 displays as
    /// 1.
    /// </summary>
    public void UpdateView(GroupCopyArmyDamageInfo armyInfo,int index)
    {   
        m_RankNum.text = index.ToString (); 
        m_RoleHeadIcon.mainTexture = SpriteUtil.GetHeadImageTexture(armyInfo.Army.PlayerHeadImage);

        // The frame sprite is replaced only when a frame name is present. Otherwise the row keeps
        // whatever frame it showed before.
        if (!StringUtils.isEmpty(armyInfo.Army.PlayerHeadFrame))
        {
            SpriteUtil.SetHeadFrameImage(m_RoleFrame, armyInfo.Army.PlayerHeadFrame);
        }

        m_RoleName.text = armyInfo.Army.PlayerName;
        m_GroupName.text = armyInfo.Army.GuildName;
        m_Damage.text = armyInfo.Damage.ToString(); 
        m_RoleLv.text = armyInfo.Army.Player.Level.ToString();
        m_MainHeroHeadFrame.spriteName = SpriteUtil.GetHeroQuality(armyInfo.Army.Player.QualityId);

        // Looks up the hero's role config by the template ID as text, to get its battle icon.
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByTemplateID(armyInfo.Army.Player.TemplateId.ToString());
        GameUtil.LoadHeadIcon(m_HeroHeadIcon, cfg.battleIcon, ViewID.Invaild);
        Magic.MagicPart.UpdateMagicPartWithMagicModelID (armyInfo.Army.ArmyMagic.ModelId, armyInfo.Army.ArmyMagic.Level,m_Magic, "weapon/weapon", "quality", "Level");

        List<TeamHero> armyList = armyInfo.Army.HeroList;

        if (team == null)
        {
            team = new List<UITeamHeroItem>();
        }

        // A missing hero list is treated as empty, which hides every pooled hero icon.
        if (armyList == null)
        {
            armyList = new List<TeamHero>();
        }
        // When there are more heroes than icons, existing icons are updated and new ones are added
        // from the pool; with 5 heroes and 3 icons, icons 0-2 are updated and 3-4 are created.
        // Otherwise, icons past the hero count are hidden.
        if (armyList.Count > team.Count)
        {
            for (int j = 0; j < armyList.Count; j++)
            {
                if (j >= team.Count)
                {
                    // The new icon is parented under the team grid, and UITeamHeroItem is attached
                    // after instantiation.
                    GameObject g = UIUtility.AddChildToTarget(m_TeamComtainer.gameObject, UIPoolManager.Instance.GetUIPrefab(GetPerfabItem(), ViewID.ServerDamageRank), false, ViewID.Invaild);

                    UITeamHeroItem item = g.AddComponent<UITeamHeroItem>();
                    item.UdateItem(armyList[j]);
                    team.Add(item);
                }
                else
                {
                    team[j].UdateItem(armyList[j]);
                }
            }
        }
        else
        {
            for (int i = 0; i < team.Count; i++)
            {
                if (i >= armyList.Count)
                {
                    // UdateItem shows hidden icons again when a later refresh has more heroes.
                    team[i].SetActive(false);
                }
                else
                {
                    team[i].UdateItem(armyList[i]);
                }
            }
        }
    }

    public void SetActive(bool p)
    {
        containerObj.SetActive(p);
    }
}
public class ServerRankItemListLogic
{
    /// <summary>
    /// Keyed by zero-based position. It stays null until NewItemList runs, and isInited reports
    /// exactly that.
    /// </summary>
    private Dictionary<int, ServerRankItemCompoment> rankItemDic;
    public delegate GameObject addFuncDelegate(GameObject go);

    public ServerRankItemListLogic()
    {

    }
    private static string path = "Assets/UIPrefab/Maincity/groupcopy/PART_RankDamage.prefab";

    #region 排行榜

    public bool isInited()
    {
        return rankItemDic != null;
    }

    public void NewItemList(addFuncDelegate addFunc,List<GroupCopyArmyDamageInfo> records)
    {
        // Rows are keyed from 0, so a second call on a filled dictionary makes Add throw on the
        // duplicate key.
        if(rankItemDic == null)
        {
            rankItemDic = new Dictionary<int, ServerRankItemCompoment>();
        }
        for(int i = 0 ; i < records.Count ; i++)
        {
            CreateItem(addFunc, records[i], i);
        }
    }
    private void CreateItem(addFuncDelegate addFunc, GroupCopyArmyDamageInfo record,int i)
    {
        ServerRankItemCompoment bc;
        GameObject goTemplate = UIPoolManager.Instance.GetUIPrefab(GetItemPrefab(), ViewID.ServerDamageRank);
        // The caller's delegate places the template instance and returns it, and the component
        // wraps that returned object.
        GameObject item = addFunc(goTemplate);
        bc = new ServerRankItemCompoment(item);
        bc.UpdateView(record,i + 1);
        rankItemDic.Add(i, bc);
    }

    private string GetItemPrefab()
    {
        return path;
    }

    public void UpdateData(addFuncDelegate addFunc, List<GroupCopyArmyDamageInfo> records)
    {
        // When growing, existing rows are shown and refreshed and rows past the current count are
        // created; 5 rows and 7 records refresh rows 0-4 and create rows 5-6. Otherwise, rows
        // beyond the records are hidden but kept for reuse; 5 rows and 3 records hide rows 3 and
        // 4.
        if (records.Count > rankItemDic.Count)
        {
            for (int i = 0; i < records.Count; i++)
            {
                if (i >= rankItemDic.Count)
                {
                    // Each CreateItem adds to rankItemDic, so Count rises in step with i and every
                    // later index also lands in this branch.
                    CreateItem(addFunc, records[i], i);
                }
                else
                {
                    rankItemDic[i].SetActive(true);
                    rankItemDic[i].UpdateView(records[i], i + 1);
                }
            }
        }
        else
        {
            for (int j = 0; j < rankItemDic.Count; j++)
            {
                if (j >= records.Count)
                {
                    rankItemDic[j].SetActive(false);
                }
                else
                {
                    rankItemDic[j].SetActive(true);
                    rankItemDic[j].UpdateView(records[j], j + 1);
                }
            }
        }
    }

    #endregion

}
