/*
 * Sets up an equipment auto-sell panel: OnInit finds a left and a right UIAutoSellCommodity list
 * by child path, ties each list to its own catalog button group, and finds the add and remove
 * buttons, an income label and three policy input fields. While shown, the panel forwards the
 * public network message to both lists and answers the auto-sell reply with a message box. The
 * button methods do no list work themselves; each only sends a ShopMessage describing the request.
 */
using UnityEngine;

/// <summary>
/// 自动卖出装备
/// </summary>
public class UIAutoSellView : UILogicNode
{
    #region field
    private UIAutoSellCommodity m_left_cols;        // 左侧商品(装备)列表
    private UIAutoSellCommodity       m_right_cols;       // 右侧商品(装备)列表
    
    private UIButton m_addRight;            // 将左侧选择的装备添加到右侧列表
    private UIButton m_addRightAll;         // 将左侧的装备全部添加到右侧列表
    private UIButton m_deleteRight;         // 将右侧选择的装备删除
    private UIButton m_deleteRightAll;      // 将右侧的装备全部删除

    private UICataLogButton m_leftCata;			// 左侧装备类别分类按钮组
    private UICataLogButton m_rightCata;		// 右侧装备类别分类按钮组

    private UILabel m_count;            // 右侧自动卖出装备数量

    private UIInput m_level_input;      // 输入品级
    private UIInput m_price_input;      // 输入价格
    private UIInput m_count_input;      // 输入回收系数
    #endregion

    #region Main
    /// <summary>
    /// 初始化
    /// </summary>
    protected override void OnInit()
    {
        m_left_cols = transform._GetComponent<UIAutoSellCommodity>("Left/EquipList");
        m_right_cols = transform._GetComponent<UIAutoSellCommodity>("Right/EquipList");

        m_addRight = transform._GetComponent<UIButton>("Middle/Add");
        m_addRightAll = transform._GetComponent<UIButton>("Middle/AddAll");
        m_deleteRight = transform._GetComponent<UIButton>("Middle/Remove");
        m_deleteRightAll = transform._GetComponent<UIButton>("Middle/RemoveAll");

        // Transform.FindChild returns null for a missing path, so a renamed child fails here with
        // a null reference during init.
        m_leftCata = transform.FindChild("Left/Catalog/CatalogGrid").GetComponent<UICataLogButton>();
        // The as-cast passes null rather than throwing if the list is not a UIReplaceableItem.
        m_leftCata.SetCurReplacebleCommodityOwner(m_left_cols as UIReplaceableItem);

        m_rightCata = transform.FindChild("Right/Catalog/CatalogGrid").GetComponent<UICataLogButton>();
        m_rightCata.SetCurReplacebleCommodityOwner(m_right_cols as UIReplaceableItem);

        m_count = transform._GetComponent<UILabel>("Middle/Income/Count");

        m_level_input = transform.Find("Right/InputGrid/PolicyLevel").GetComponent<UIInput>();
        m_price_input = transform.Find("Right/InputGrid/PolicyPrice").GetComponent<UIInput>();
        m_count_input = transform.Find("Right/InputGrid/PolicyCount").GetComponent<UIInput>();
    }

    protected override void OnShow(object arg)
    {
        // Both registrations are undone in OnHide, so every show must be matched by a hide.
        MessageManager.Register((uint)ePublicMessageId.NetworkPublic, onPublicMessage);
        MessageManager.Register(ShopDataManager.PreMessageID(ShopDataManager.ASMsgAutoSell), _OnAutoSell);

        // Both catalogs are set back to index 1 on every show, overwriting the previous choice.
        m_leftCata.Selectindex = 1;
        m_rightCata.Selectindex = 1;
        m_right_cols.RefreshCommodity();
        // One update pass with zero elapsed time is run here, because the per-frame OnUpdate below
        // only ticks the left list.
        m_right_cols.OnUpdate(0f);
    }

    protected override void OnHide()
    {
        // The auto-sell handler is removed by message id alone through Destroy, while the network
        // handler is removed by its delegate.
        MessageManager.Destroy(ShopDataManager.PreMessageID(ShopDataManager.ASMsgAutoSell));
        MessageManager.UnRegister((uint)ePublicMessageId.NetworkPublic, onPublicMessage);
    }

	internal void _OnAutoSell(EventArg arg)
	{
        string str = "";
        // If the prompt lookup returns null, the box still opens, with an empty message.
        GamePromptTemplate GPT_script = TableManager.GetValueFromGamePromptByID(1, 0);
        if (GPT_script != null)
        {
            str = GPT_script.Prompt;
        }
        MessageSubject.ShowMessageBox(str, "ok");
	}

    private void onPublicMessage(IMessage msg)
    {
        // The right list receives every message; the left list receives it only when it exists.
        m_right_cols.OnBagMessage(msg);
		if (m_left_cols != null)
		{
			m_left_cols.OnBagMessage(msg);
		}
    }

    protected override void OnUpdate(float nInterval)
    {
		if (m_left_cols != null)
		{
			m_left_cols.OnUpdate(nInterval);
		}
    }
    #endregion
    
    #region Button methods
 
    /// <summary>
    /// 一键添加/remove当前可选装备到自动出售列表
    /// </summary>
    private void onAddorRemove()
    {
        MessageManager.Send(new ShopMessage.AutoSellAdd_AllQualifiedItemIntoAutoSellGird());
    }


    /// <summary>
    /// 将一个"选中"的装备添加到右侧的自动出售列表
    /// </summary>
    private void onAddRight()
    {
        MessageManager.Send(new ShopMessage.AutoSellAdd_CurrentSelectedItemIntoAutoSellGird());
    }

    /// <summary>
    /// 将所有的装备转到右侧
    /// 就是点击左侧的装备无效，地图立即转移到右侧
    /// </summary>
    private void onAddRightAll()
    {
        MessageManager.Send(new ShopMessage.AutoSellAdd_AllDispalyingItemIntoAutoSellGird());
    }

    /// <summary>
    /// 将右侧一个"选中"的装备删除
    /// </summary>
    private void onRemoveRight()
    {
        // The backpack's selected type is read at click time and sent with the request, so that
        // type decides what is removed.
        MessageManager.Send(new ShopMessage.AutoSellRemove_AllAutoSellItemInATypeFromGird(BackPackItem.Ins.SelectedType));
    }

    /// <summary>
    /// 将右侧装备全部删除
    /// 直接点击右侧的装备，地图立即转移到左侧
    /// 删除右侧所有装备
    /// </summary>
    private void onRemoveRightAll()
    {
        MessageManager.Send(new ShopMessage.AutoSellRemove_AllAutoSellItemFromGird());
    }
    #endregion
}
