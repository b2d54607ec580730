/*
 * Reuses the advance popup's binding, delayed reveal and attribute rows to show an awaken result
 * instead. The source item is shown with its current stars. The target shows the configured awaken
 * icon and name at the same quality with one more star. The attribute targets come from the
 * next-star property list, and the title uses the awaken sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

public class FixEquipAwakenPopupView : FixEquipAdvancePopupView
{
    public static FixEquipAwakenPopupView Show(FixEquipItemData itemData)
    {
        ViewData vData = new ViewData();
        vData.data = itemData;
        UIManager.Instance.ShowView<FixEquipAwakenPopupView>(ViewID.UIFixAwakenPopupView, vData);
        return uiManager.GetView(ViewID.UIFixAwakenPopupView) as FixEquipAwakenPopupView;
    }

    protected override void InitData(ViewData viewData)
    {
        FixEquipItemData  itemData = viewData.data as FixEquipItemData;
        m_FromItem.UpdateView(itemData.IconPath, itemData.Name, itemData.Quality);
        m_FromItem.ShowStar(itemData.Star);
        // The target keeps the current quality; only the icon, name and star count change.
        m_ToItem.UpdateView(itemData.EquipCfg.AwakenIconId, itemData.EquipCfg.AwakenName, itemData.Quality);
        m_ToItem.ShowStar(itemData.Star + 1);
        UpdateAttrListForAwaken(itemData);
        m_TitleImg.spriteName = AWAKE_NAME;
    }

    protected void UpdateAttrListForAwaken(FixEquipItemData itemData)
    {
        // 拷贝一份, 不知道会不会有这儿直接改值的情况
        Dictionary<string, int> oldAttrList = new Dictionary<string, int>(itemData.PropertyList);
        Dictionary<string, int> upgradeList = new Dictionary<string, int>(itemData.PropertyList);
        // Only the source of the upgrade values differs from the advance popup; the row filling is
        // shared through refreshAttrList.
        itemData.PlusNextStarPropertyList(ref upgradeList);

        refreshAttrList(oldAttrList, upgradeList, itemData.IsNormEquip);
    }
}
