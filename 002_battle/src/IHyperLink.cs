/*
 * Interfaces for hyperlinked items: IHyperLink decodes and encodes link ids and handles clicks,
 * while IItemBaseInfo and ITipsContent supply the name, icon, price and description text shown for
 * an item.
 */
using UnityEngine;
using System.Collections.Generic;

interface IItemBaseInfo
{
    string GetShowName();

    string GetLevelTips();

    string GetCountTips();

    string GetShowIcon();

    string GetShowQuality();

    string GetMoneyIcon();

    string GetPrice();

    string GetItemMark();

    string GetMagicType();

    bool IsMonsterMark();

    int GetFightValue();

    int GetStarLevel();

    int GetModelId();
}

interface IHyperBaseData
{

    IItemBaseInfo GetCustomBaseData();

}

interface IHyperLink
{
    /// <summary>
    /// Returns a string and hands the display name back through name.
    /// </summary>
    string Decode(string id, string extraInfo, out string name);

    ExtraInfo Encode(string id);

    void OnClickHandler(string id, string extraInfo);
}

interface ITipsContent
{
    IItemBaseInfo GetItemBaseInfo();

    List<string> GetAttrDescList();

    string GetDescTips();
}
