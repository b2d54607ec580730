/*
 * A popup shown on VIP level-up that lists the main role's current VIP privileges, one pooled row
 * per line. Each time it is shown, UpdateUI clears the grid, reads the role's VIP level and fills
 * one row label for each coloured description string from that level's privilege config. The
 * static Show opens it through the UI manager and keeps the instance in a static field.
 */
using GameFramework;
using UnityEngine;

/// <summary>
/// 升级时升级特权弹出view
/// </summary>
public class UIVipUpgrade : UIBaseView
{

    private static UIVipUpgrade view;
	private UIGrid grid;
    private string itemPrefab = "Assets/UIPrefab/MainCity/Vip/Part_VipUpgrage.prefab";

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        this.grid = transform.Find("Scroll View/Grid").gameObject.GetComponent<UIGrid>();
        this.transform.Find("BtnClose").GetComponent<UIButton>().SetClickEvent(() =>
        {
            uiManager.CloseView(this.ID);
        });
    }

    protected override void OnShowView()
    {
        base.OnShowView();   
        UpdateUI();

    }

    private void UpdateUI()
    {
        int i = 0;
        for (i = 0; i < grid.transform.childCount; i++)
        {
            // Old rows are destroyed rather than returned to the UI pool that the new rows are
            // taken from.
            Destroy(grid.transform.GetChild(i).gameObject);
        }
        int vip = NSGameData.GameData.MainRole.Vip;
        PrivilegeCfg privilege = VipCfgHelper.Instance.GetCfg(vip);
        if (privilege != null)
        {
            foreach (var aa in privilege.SpritDescWithColor(privilege.VipUpgradeColorPattern()))
            {
                GameObject item = UIPoolManager.Instance.GetUIPrefab(itemPrefab, ViewID.VipUpgrade);

                UIUtility.AddChildToTarget(grid.gameObject, item);

                item.transform.Find("Label").GetComponent<UILabel>().text = aa;   
            }
        }
        // Repositioning is requested even when no config exists and the grid stays empty.
        grid.repositionNow = true;
    }

    public static UIVipUpgrade Show()
    {
        view = UIManager.Instance.ShowView<UIVipUpgrade>(ViewID.VipUpgrade);
        return view;
    }
}
