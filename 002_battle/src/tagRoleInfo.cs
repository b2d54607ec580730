/*
 * Item bookkeeping for the two special currency ids. AddItem screens a spend against IsEnoughItem
 * and shows a message built from text config when it falls short. GetCoinNameById supplies the
 * currency's display name for that message, and UpdateData runs after an accepted change.
 */
using UnityEngine;

public class tagRoleInfo
{
    public tagRoleInfo()
    {

    }

    /// <summary>
    /// 更新角色信息
    /// </summary>
    public void UpdateData()
    {

    }


    /// <summary>
    /// 添加物品
    /// </summary>
    /// <param name="nId">物品索引</param>
    /// <param name="nCount">物品数量</param>
    public bool AddItem(int nId, int nCount)
    {
        // A negative count is a spend, so the check uses its magnitude: -50 asks IsEnoughItem for
        // 50.
        if (nCount < 0 && !IsEnoughItem(nId, -nCount))
        {
            UIMsgBox.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("74").Text, GetCoinNameById(nId)),
                "!@#$%^&*()", eMsgBoxType.MB_OK, null);
            return false;
        }

        // Only Gold and Coin are accepted; any other id returns false without calling UpdateData.
        switch (nId)
        {
            case (int)eSpecialItemId.Gold:
            case (int)eSpecialItemId.Coin:
                {

                }
                break;
            default:
                return false;
        }

        UpdateData();
        return true;
    }

    /// <summary>
    /// 检测是否有足够的资源
    /// </summary>
    /// <param name="nId"></param>
    /// <param name="nCount"></param>
    /// <returns></returns>
    public bool IsEnoughItem(int nId, int nCount)
    {
        switch (nId)
        {
            case (int)eSpecialItemId.Gold:
                {

                }
                break;
            case (int)eSpecialItemId.Coin:
                {

                }
                break;
            default:
                break;
        }

        return false;
    }

    /// <summary>
    /// Maps Gold and Coin to their text-config entries; other ids give an empty string.
    /// </summary>
    public static string GetCoinNameById(int nId)
    {
        switch (nId)
        {
            case (int)eSpecialItemId.Gold:
                return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("75").Text;
            case (int)eSpecialItemId.Coin:
                return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("76").Text;
            default:
                return string.Empty;
        }
    }
}
