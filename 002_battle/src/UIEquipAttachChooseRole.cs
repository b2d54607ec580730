/*
 * Lists the main role first and then every hero from GameData as clickable head icons in a
 * scrollable grid. Clicking an icon passes that role's id to EquipAttachLogic.UpdateData(true, id)
 * and closes the popup. The grid is emptied on each show, so repeated opens don't stack duplicate
 * icons.
 */
using UnityEngine;
using GameFramework;
using NSGameData;

public class UIEquipAttachChooseRole : UIBaseView 
{
    private GameObject      m_UIChoseHero;		//选择英雄面板
    private UIGrid			grid;
    private UIButton        BtnClose;

    public static UIEquipAttachChooseRole Show()
    {
        return UIManager.Instance.ShowView<UIEquipAttachChooseRole>(ViewID.UIEquipAttachChooseRole);
    }

    protected override void OnBindViewElements()
	{
        grid = transform.Find("offset/Scroll View/Grid").GetComponent<UIGrid>();
        BtnClose = transform.Find("offset/Btn_Close").GetComponent<UIButton>();
        BtnClose.SetClickEvent(OnCloseClick);
	}

    private void OnCloseClick()
    {
        viewManager.CloseView(this.ID);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Clears the icons from the previous show before the list is rebuilt.
        GameUtil.DeleteAllChild(grid.transform);
        //添加主角
        AddHeroItem(GameData.MainRole);

        var roleList = GameData.Instance.getAllHeroList();
        foreach (tagRoleData roleData in roleList)
        {
            AddHeroItem(roleData);
        }
        grid.repositionNow = true;
	}

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    private void AddHeroItem(tagRoleData heroInfo)
    {
        GameObject item = UIPoolManager.Instance.GetUIPrefab(PartRoleHeadIcon.GetIconPrefab(), ViewID.UIEquipAttachChooseRole);
        UIUtility.AddChildToTarget(grid.gameObject, item, false, ViewID.Invaild);
        PartRoleHeadIcon part = item.AddComponent<PartRoleHeadIcon>();
        // Lets a drag that starts on an icon scroll the surrounding NGUI scroll view.
        item.AddComponent<UIDragScrollView>();
        part.SetData(heroInfo, ViewID.Invaild);

		part.LevelActive = true;
        // The icon's click handler receives the role id string of that head.
        part.m_IconOnClick = ChoseHeroResult;
    }

    public void ChoseHeroResult(string roleId)
    {
        EquipAttachLogic.UpdateData(true, roleId);
        viewManager.CloseView(this.ID);
    }

}
