/*
 * Chat panel contract for picking an emoji or an item. It reports its view kind and which content
 * shows, names and types its left and right top buttons, gives table columns and offset, and
 * serves as a list data source through InitView, CellForRow, SpacingForRow and CountOfRows.
 */
using UnityEngine;

internal enum EmoOrItemTopBtnType
{
    NONE,
    MAGIC_BTN,
    MAGIC_PIECE_BTN,
    EQUIP_BTN,
    GEM_BTN
}

internal interface IEmoOrItemChatView
{
    ChatHyperLinkViewType GetViewType();

    bool IsEmoShow();

    bool IsItemShow();

    string LeftBtnShowName();

    string RightBtnShowName();

    EmoOrItemTopBtnType GetLeftBtnType();

    EmoOrItemTopBtnType GetRightBtnType();

    // 一个Chat界面上显示的数量.
    int GetTableColumns();

    Vector2 GetTableOffset();

    /// <summary>
    /// When the type argument is omitted, it defaults to NONE.
    /// </summary>
    void InitView(ListView listView, EmoOrItemTopBtnType type = EmoOrItemTopBtnType.NONE);

    Cell CellForRow(ListView listView, int row);
    float SpacingForRow(ListView listView, int row);
    uint CountOfRows(ListView listView);
}
