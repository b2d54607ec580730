/*
 * Supplies emoticon rows to a ListView. InitView works out how many 58-unit cells fit across the
 * panel, CountOfRows turns the configured emoticon count into rows, and CellForRow reuses or
 * builds a CellContainer row and fills it with that row's slice of emoticon keys. InitView must
 * run first, because columns is the divisor and the slice width for every later call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class ChatEmoView : IEmoOrItemChatView
{
    private const float CELL_WIDTH = 58f;
    private const float CELL_HEIGHT = 58f;
    private int columns;

    public bool IsEmoShow()
    {
        return true;
    }

    public bool IsItemShow()
    {
        return false;
    }

    public string LeftBtnShowName()
    {
        return string.Empty;
    }

    public string RightBtnShowName()
    {
        return string.Empty;
    }

    public EmoOrItemTopBtnType GetLeftBtnType()
    {
        return EmoOrItemTopBtnType.NONE;
    }

    public EmoOrItemTopBtnType GetRightBtnType()
    {
        return EmoOrItemTopBtnType.NONE;
    }

    public int GetTableColumns()
    {
        return 12;
    }

    public Vector2 GetTableOffset()
    {
        return new Vector2(-3, 0);
    }

    public void InitView(ListView listView, EmoOrItemTopBtnType type = EmoOrItemTopBtnType.NONE)
    {
        var containerWidth = listView.panel.GetViewSize().x;
        // Only whole cells count, rounded down: a 700-wide panel gives (int)(700/58) = 12.
        columns = (int) (containerWidth/CELL_WIDTH);
    }

    public ChatHyperLinkViewType GetViewType()
    {
        return ChatHyperLinkViewType.Emo;
    }

    public Cell CellForRow(ListView listView, int row)
    {
        // All four chat views use this reuse identifier, and the container layout is set only when
        // a cell is newly built. A reused cell therefore keeps the cell size and columns it was
        // created with.
        Cell cell = listView.CellForReuseIndentify("Part_EmoCellContainer");
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = "Part_EmoCellContainer";
            GameObject contentPanel = GameFramework.UIUtility.AddChildToTarget(listView.gameObject,
                GameFramework.UIPoolManager.Instance.GetUIPrefab(CellContainer.GetPrefab(), ViewID.UIChat));
            var container = contentPanel.AddComponent<CellContainer>();
            container.InitContainerData("Part_EmoCellContainer", CELL_WIDTH, CELL_HEIGHT, (int)listView.panel.GetViewSize().x, columns);
            cell.content = contentPanel;
        }

        var cellContainer = cell.content.GetComponent<CellContainer>();

        var totalDatas = CONFIG_ChatEmo.ChatEmo.Keys().ToList();
        int totalCount = totalDatas.Count;
        // Row r covers keys r*columns to (r+1)*columns-1, clipped to the last key. For example, 30
        // keys, 12 columns and row 2 give start 24, preEnd 35 and lastEnd 29, so end is 29 and
        // count is 6.
        int viewIndex = row + 1;
        int startIndex = row*columns;
        int preEndIndex = viewIndex*columns - 1;
        int lastEndIndex = totalCount - 1;
        int endIndex = preEndIndex < lastEndIndex ? preEndIndex : lastEndIndex;
        var dataList = new List<string>();
        int count = endIndex - startIndex + 1;
        // A row past the data gives count <= 0, and the container is then updated with an empty
        // list.
        if (count > 0)
        {
            dataList = totalDatas.GetRange(startIndex, count);
        }
        cellContainer.AddOrUpdateValueList<string, PartEmoItem>(dataList, dataList.Count,
            PartEmoItem.GetPrefab(), (id, item) =>
            {
                CONFIG_ChatEmo.ChatEmo cfg = CONFIG_ChatEmo.ChatEmo.GetByKey(id);
                item.Id = id;
                item.Name = cfg.emoShowText;
                item.SetIcon(cfg.emoPath);
                item.SetClickHandler(() =>
                {
                    // An empty result means nothing is inserted into the chat input.
                    var chatStr = InputHandler.Instance.InsertEmo(id);
                    if (string.IsNullOrEmpty(chatStr))
                        return;
                    MainChatLogic.InsertInputValue(chatStr);
                });
            });
        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        return CELL_HEIGHT;
    }

    public uint CountOfRows(ListView listView)
    {
        var keys = new List<string>();
        var keysEnumerator = CONFIG_ChatEmo.ChatEmo.Keys();
        foreach (var key in keysEnumerator)
        {
            keys.Add(key);
        }
        int count = keys.Count;
        // This is ceiling division: 30 keys over 12 columns give 2 full rows plus 1 partial row,
        // so 3.
        uint quotient = (uint)(count/columns);
        uint rest = (uint)(count % columns == 0 ? 0 : 1);
        return quotient + rest;
    }
}
