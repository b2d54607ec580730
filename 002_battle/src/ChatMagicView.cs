/*
 * Supplies rows of magic items to a ListView, with two tabs of type MAGIC_BTN and MAGIC_PIECE_BTN.
 * InitView records the active tab and how many 128-wide cells fit. GetItemData rebuilds that tab's
 * list from the main role and the bag on every call, and CountOfRows and CellForRow slice it by
 * columns, filling each cell through ChatUtils. Layout and slicing match the item tabs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class ChatMagicView : IEmoOrItemChatView
{
    private const float CELL_WIDTH = 128f;
    private const float CELL_HEIGHT = 145f;
    private EmoOrItemTopBtnType type;
    private int columns;

    public bool IsEmoShow()
    {
        return false;
    }

    public bool IsItemShow()
    {
        return true;
    }

    public string LeftBtnShowName()
    {
        // The button captions are read from the text config by key.
        return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("386").Text;
    }

    public string RightBtnShowName()
    {
        return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("387").Text;
    }

    public EmoOrItemTopBtnType GetLeftBtnType()
    {
        return EmoOrItemTopBtnType.MAGIC_BTN;
    }

    public EmoOrItemTopBtnType GetRightBtnType()
    {
        return EmoOrItemTopBtnType.MAGIC_PIECE_BTN;
    }

    public int GetTableColumns()
    {
        return 6;
    }

    public Vector2 GetTableOffset()
    {
        return new Vector2(2, 5);
    }

    public void InitView(ListView listView, EmoOrItemTopBtnType type = EmoOrItemTopBtnType.NONE)
    {
        // A NONE call keeps the earlier tab and column count. A real tab must have been set before
        // rows are counted, because columns is the divisor.
        if (type == EmoOrItemTopBtnType.NONE)
        {
            return;
        }
        this.type = type;
        var containerWidth = listView.panel.GetViewSize().x;
        columns = (int)(containerWidth/CELL_WIDTH);
    }

    public ChatHyperLinkViewType GetViewType()
    {
        return ChatHyperLinkViewType.Magic;
    }

    public Cell CellForRow(ListView listView, int row)
    {
        var uid = "Part_EmoCellContainer";
        Cell cell = listView.CellForReuseIndentify(uid);
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = uid;
            GameObject contentPanel = GameFramework.UIUtility.AddChildToTarget(listView.gameObject,
                GameFramework.UIPoolManager.Instance.GetUIPrefab(CellContainer.GetPrefab(), ViewID.UIChat));
            var container = contentPanel.AddComponent<CellContainer>();
            container.InitContainerData(uid, CELL_WIDTH, CELL_HEIGHT, (int)listView.panel.GetViewSize().x, columns);
            cell.content = contentPanel;
        }

        var cellContainer = cell.content.GetComponent<CellContainer>();

        // The list is rebuilt for every row, which includes one config lookup per book in the bag.
        var totalDatas = GetItemData();
        int totalCount = totalDatas == null ? 0 : totalDatas.Count;
        int viewIndex = row + 1;
        // For example, the main role's magic plus 6 matching books make 7 entries. With 5 columns,
        // row 1 gives start 5, end min(9, 6) = 6 and count 2.
        int startIndex = row*columns;
        int preEndIndex = viewIndex*columns - 1;
        int lastEndIndex = totalCount - 1;
        int endIndex = preEndIndex < lastEndIndex ? preEndIndex : lastEndIndex;
        var dataList = new List<tagItemData>();
        int count = endIndex - startIndex + 1;
        if (count > 0)
        {
            dataList = totalDatas.GetRange(startIndex, count);
        }
        cellContainer.AddOrUpdateValueList<tagItemData, PartRewardItem>(dataList, dataList.Count,
            PartRewardItem.GetPartItemPrefab(), (itemData, item) =>
            {
                ChatUtils.AddValue2EmoOrItemView(itemData, item.gameObject);
            });
        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        return CELL_HEIGHT;
    }

    public uint CountOfRows(ListView listView)
    {
        // GetItemData always returns a list, so only the count check applies here. In the
        // MAGIC_BTN tab the count is at least 1.
        var itemData = GetItemData();
        if (itemData == null || itemData.Count <= 0)
        {
            return 0;
        }
        uint quotient = (uint)(itemData.Count/columns);
        uint rest = (uint)(itemData.Count % columns == 0 ? 0 : 1);
        return quotient + rest;
    }

    private List<tagItemData> GetItemData()
    {
        // Any tab type other than the two magic tabs yields an empty list.
        var data = new List<tagItemData>();
        if (type == EmoOrItemTopBtnType.MAGIC_BTN)
        {
            // In this tab, whatever GetMagic returns is always added first, ahead of the bag
            // entries.
            data.Add(NSGameData.GameData.MainRole.GetMagic());
            var bagData = NSGameData.GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.EIT_Book);
            if (bagData != null && bagData.Count > 0)
            {
                foreach (var tmpBagData in bagData)
                {
                    // Bag entries whose model config is missing or is not a MagicCfg are skipped.
                    // The rest are split between the tabs by magicType, 2 for this tab and 1 for
                    // the other, so any other value appears in neither tab.
                    var cfg = ItemCfgHelper.instance.GetConfig(tmpBagData.modelId) as MagicCfg;
                    if (cfg == null)
                        continue;
                    if (cfg.magicType == 2)
                    {
                        data.Add(tmpBagData);
                    }
                }
            }
        }
        else if(type == EmoOrItemTopBtnType.MAGIC_PIECE_BTN)
        {
            var bagData = NSGameData.GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.EIT_Book);
            if (bagData != null && bagData.Count > 0)
            {
                foreach (var tmpBagData in bagData)
                {
                    var cfg = ItemCfgHelper.instance.GetConfig(tmpBagData.modelId) as MagicCfg;
                    if (cfg == null)
                        continue;
                    if (cfg.magicType == 1)
                    {
                        data.Add(tmpBagData);
                    }
                }
            }
        }
        return data;
    }
}
