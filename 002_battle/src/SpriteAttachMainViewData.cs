/*
 * Holds the main screen's selection state: the selected hero UUID, the selected slot id, the hero
 * list and the selected hero's slot items. Setting SelectedHeroId rebuilds the item list right
 * away from the hero's configs in SpriteAttachUtil, looking up each item in SpriteAttachHolder, so
 * the items follow the config order. GetSpriteAttachItems returns the live list, which each
 * rebuild clears and refills in place.
 */
using System.Collections.Generic;
using GameFramework;

public class SpriteAttachMainViewData : ViewData
{
    private string selectedHeroId;
    private int selectedSpriteAttachId;
    private List<tagRoleData> heroes = new List<tagRoleData>();
    private List<SpriteAttachItem> attachItemList = new List<SpriteAttachItem>();

    public int SelectedSpriteAttachId
    {
        get
        {
            return selectedSpriteAttachId;
        }
        set
        {
            selectedSpriteAttachId = value;
        }
    }

    /// <summary>
    /// Looked up fresh from SpriteAttachHolder on each call rather than taken from attachItemList.
    /// </summary>
    public SpriteAttachItem SelectedSpriteAttachItem()
    {
        return SpriteAttachHolder.Instance.GetSpriteAttachItem(selectedHeroId, selectedSpriteAttachId);
    }

    public string SelectedHeroId
    {
        get
        {
            return selectedHeroId;
        }
        set
        {
            selectedHeroId = value;
            InitSpriteAttachItems();
        }
    }

    public List<tagRoleData> Heroes
    {
        get
        {
            return heroes;
        }
        set
        {
            heroes = value;
        }
    }

    public void InitSpriteAttachItems()
    {
        // A null or empty hero id leaves the previous list untouched.
        if (string.IsNullOrEmpty(SelectedHeroId))
        {
            return;
        }
        attachItemList.Clear();
        List<SpriteAttachCfg> cfgList = SpriteAttachUtil.GetSpriteAttachCfg(selectedHeroId);
        for (int i = 0; i < cfgList.Count; i++)
        {
            SpriteAttachItem item = SpriteAttachHolder.Instance.GetSpriteAttachItem(selectedHeroId, cfgList[i].Id);
            attachItemList.Add(item);
        }
    }

    public List<SpriteAttachItem> GetSpriteAttachItems()
    {
        return attachItemList;
    }
}
