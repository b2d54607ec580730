/*
 * Supplies rows of the player's heroes to a ListView in the same way as the emoticon rows, but
 * with 110 by 135 cells. InitView fixes the column count from the panel width, CountOfRows turns
 * the hero count into rows, and CellForRow slices the hero list per row and fills each item from
 * its role config. Clicking a hero inserts a hero link into the chat input.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class ChatHeroView : IEmoOrItemChatView
{
    private const float CELL_WIDTH = 110f;
    private const float CELL_HEIGHT = 135f;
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
        return 8;
    }

    public Vector2 GetTableOffset()
    {
        return new Vector2(2, 5);
    }

    public void InitView(ListView listView, EmoOrItemTopBtnType type = EmoOrItemTopBtnType.NONE)
    {
        var containerWidth = listView.panel.GetViewSize().x;
        // For example, a 700-wide panel gives (int)(700/110) = 6 columns.
        columns = (int) (containerWidth/CELL_WIDTH);
    }

    public ChatHyperLinkViewType GetViewType()
    {
        return ChatHyperLinkViewType.Hero;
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

        var totalDatas = NSGameData.GameData.Instance.getAllHeroList().ToList();
        int totalCount = totalDatas == null ? 0 : totalDatas.Count;
        int viewIndex = row + 1;
        // Slicing works as for emoticons: 14 heroes, 6 columns and row 2 give start 12, end
        // min(17, 13) = 13 and count 2.
        int startIndex = row*columns;
        int preEndIndex = viewIndex*columns - 1;
        int lastEndIndex = totalCount - 1;
        int endIndex = preEndIndex < lastEndIndex ? preEndIndex : lastEndIndex;
        var dataList = new List<tagRoleData>();
        int count = endIndex - startIndex + 1;
        if (count > 0)
        {
            dataList = totalDatas.GetRange(startIndex, count);
        }
        cellContainer.AddOrUpdateValueList<tagRoleData, PartFettersHeroItem>(dataList, dataList.Count,
            PartFettersHeroItem.GetPrefab(), (role, fettersHero) =>
            {
                var roleConfig = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByTemplateID(role.TemplateId);
                // A hero without a role config gets no icon, level, name or click action from this
                // call.
                if (roleConfig == null)
                {
                    return;
                }
                // The click closure captures these locals, so it inserts the id and name read
                // here.
                string tmpId = roleConfig.roleId;
                int level = role.Level;
                string name = roleConfig.name;
                int star = role.StarLevel;
                fettersHero.SetClickAction(()=>
                {
                    var heroStr = InputHandler.Instance.InsertHero(tmpId, name);
                    if (string.IsNullOrEmpty(heroStr))
                        return;
                    MainChatLogic.InsertInputValue(heroStr);
                });
                fettersHero.SetIcon(roleConfig.battleIcon, false);
                fettersHero.SetLevel(level);
                fettersHero.SetName(name, false);
                fettersHero.SetQuality(SpriteUtil.GetHeroQuality(role.QualityId), false);
                fettersHero.SetStar(role.StarLevel, false);
            });
        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        return CELL_HEIGHT;
    }

    public uint CountOfRows(ListView listView)
    {
        // The row count comes from GetHeroCount, while CellForRow slices getAllHeroList. The two
        // must agree for the last row to be filled exactly. A zero or negative count returns 0
        // before any division.
        int count = NSGameData.GameData.Instance.GetHeroCount();
        if (count <= 0)
        {
            return 0;
        }
        uint quotient = (uint)(count / columns);
        uint rest = (uint)(count % columns == 0 ? 0 : 1);
        return quotient + rest;
    }
}
