/*
 * Shows a popup with a selected arena opponent's details: place, wins, level, name, group,
 * fighting, head image, magic and heroes. The static Show opens the view through the UI manager
 * and then fills it through ShowView. Binding adds four hero slots from a pooled prefab, and each
 * fill reuses those slots, setting empty slots to null data.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class UIArenaEnemyInfo : UIBaseView
{
    private UILabel m_LblPlace;
    private UILabel m_LblTotalWin;
    private UILabel m_LblFighting;
    private UILabel m_LblName;
    private UILabel m_LblLevel;
    private UITexture m_HeadImage;
    private UILabel m_LblFamilyName;
    private Transform m_HeroGrid;
    private ArenaService.ArenaData m_ArenaData;

    private string m_HeroItem = "Assets/UIPrefab/MainCity/Arena/PART_Hero.prefab";

    /// <summary>
    /// Text used for the group label when the opponent has no group; a localized default is used
    /// when the named string is absent.
    /// </summary>
    string NotJoinGroupConst = CONFIG_chineseString.ChineseString.GetWithDefault("NotJoinGroup", CodeChineseHelper.instance.GetCfg("340").Text);
	/// <summary>
	/// Null data returns before the view is opened; otherwise the view is opened first and filled
	/// only if the manager returns an instance.
	/// </summary>
	public static void Show(ArenaService.ArenaData _data)
	{
		if(_data == null)
		{
			return;
		}
		UIManager.Instance.ShowView<UIArenaEnemyInfo>(ViewID.UIArenaEnemyInfo);
		UIArenaEnemyInfo info = UIManager.Instance.GetView(ViewID.UIArenaEnemyInfo) as UIArenaEnemyInfo;
		if(info)
		{
			info.ShowView(_data);
		}
	}

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    private void ShowView(ArenaService.ArenaData data)
    {
        m_ArenaData = data;
        m_LblPlace.text = m_ArenaData.place.ToString();
        m_LblLevel.text = m_ArenaData.level.ToString();
        m_LblName.text = m_ArenaData.name;
        m_LblTotalWin.text = m_ArenaData.winCount.ToString();
        // An empty or null group name falls back to the no-group text.
        m_LblFamilyName.text = !string.IsNullOrEmpty(m_ArenaData.groupName) ? m_ArenaData.groupName : NotJoinGroupConst;
        m_LblFighting.text = m_ArenaData.fighting.ToString();

        var headCfg = HeadCfgHelper.GetHeadCfgByImageId(m_ArenaData.headImage);
        m_HeadImage.mainTexture = SpriteUtil.GetHeadImageTexture(m_ArenaData.headImage);

        refreshMagic(m_ArenaData.magicId);
        refreshHeroItem(m_ArenaData.heros);
    }

    /// <summary>
    /// Finds each label by a fixed child name and shows the no-group text until data arrives.
    /// </summary>
    protected override void OnBindViewElements()
    {
        m_LblTotalWin = this.gameObject.transform.Find("TotalWin").gameObject.GetComponent<UILabel>();
        m_LblPlace = this.gameObject.transform.Find("Place").gameObject.GetComponent<UILabel>();
        m_LblLevel = this.gameObject.transform.Find("Level").gameObject.GetComponent<UILabel>();
        m_LblFamilyName = this.gameObject.transform.Find("FamilyName").gameObject.GetComponent<UILabel>();
        m_LblFamilyName.text = NotJoinGroupConst;

        m_HeadImage = this.gameObject.transform.Find("Head/HeadImage").gameObject.GetComponent<UITexture>();

        m_LblName = this.gameObject.transform.Find("PlayerName").gameObject.GetComponent<UILabel>();

        m_LblFighting = this.gameObject.transform.Find("Fighting").gameObject.GetComponent<UILabel>();

        m_HeroGrid = this.gameObject.transform.Find("HeroList");

        InitGrid();
    }

    /// <summary>
    /// Adds exactly four hero slots each time the view is bound; refreshHeroItem fills however many
    /// children the grid has.
    /// </summary>
    private void InitGrid()
    {
        for (int i = 0; i < 4; i++)
        {
            UIUtility.AddChildToTarget(m_HeroGrid.gameObject, UIPoolManager.Instance.GetUIPrefab(m_HeroItem, ViewID.UIArenaEnemyInfo), false, ViewID.Invaild);
        }
    }

    /// <summary>
    /// Wraps each slot in a new ArenaHeroItem and passes null for slots past the end of the list.
    /// It then asks the UIGrid to lay out the slots again.
    /// </summary>
    private void refreshHeroItem(List<ArenaService.HeroData> list)
    {
        for (int i = 0; i < m_HeroGrid.childCount; i++)
        {
            var item = m_HeroGrid.GetChild(i).gameObject;
            var data = list == null || i >= list.Count ? null : list[i];
            var itemHelper = new ArenaHeroItem(item);
            itemHelper.SetData(data);
        }
        m_HeroGrid.gameObject.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Updates the magic part's icon, quality and level children from the opponent's magic model
    /// id.
    /// </summary>
    private void refreshMagic(int magicId)
    {
        var goMagicPart = GameObjectExtension.FindCom(this.gameObject, "Magic");
        // update magic
        Magic.MagicPart.UpdateMagicPartWithMagicModelID(magicId, 0, goMagicPart, "Icon/Icon", "Quality", "Level");
    }
}
