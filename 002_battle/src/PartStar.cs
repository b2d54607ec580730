/*
 * Fills a UITable or UIGrid with a row of star sprites, lit stars first and unlit ones after.
 * GetStarShowSpriteList turns the shown and active counts into sprite names, and
 * GetFitSizeStarPrefab picks the cell prefab for the requested size from UIPoolManager.
 * UpdateContainer then lays out one UISprite per name, with UpdateStarSprite assigning each name.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// 随着组件的不断开发，现在支持任意个数的数量、任意大小的尺寸的动态扩展
/// 但是不要每个团队直接调用系统的接口如果拿到容器和具体尺寸的Prefab
/// </summary>
public class PartStar
{
    #region 资源路径接口
    private static string largeStar = "Assets/UIPrefab/MainCity/Common/Star/PART_Star_L.prefab";
    private static string middleStar = "Assets/UIPrefab/MainCity/Common/Star/PART_Star_M.prefab";
    private static string middle2Star = "Assets/UIPrefab/MainCity/Common/Star/PART_Star_M2.prefab";
    private static string smallStar = "Assets/UIPrefab/MainCity/Common/Star/PART_Star_S.prefab";

    private static string GetLargeStar()
    {
        return largeStar;
    }

    private static string GetMiddleStar()
    {
        return middleStar;
    }

    private static string GetMiddle2Star()
    {
        return middle2Star;
    }

    private static string GetSmallStar()
    {
        return smallStar;
    }
    #endregion


    #region 私有SPRITE名字，不允许外部指定
    /// <summary>
    /// Sprite names for lit and unlit stars; callers choose only counts and size, never the
    /// sprites.
    /// </summary>
    private const string ACTIVE_STAR_SPRITE_NAME = "ect_star_03";
    private const string DEACTIVE_STAR_SPRITE_NAME = "ect_star_d";
    #endregion

    /// <summary>
    /// 对外接口，直接获取所要显示的Prefab
    /// </summary>
    /// <param name="sizeType"></param>
    /// <returns></returns>
    public static GameObject GetFitSizeStarPrefab(EStarSizeType sizeType)
    {
        // Any size other than large, middle or middle2 gets the small prefab, and every size is
        // taken from the pool under ViewID.UI_MainViewNew.
        if (sizeType == EStarSizeType.STAR_LARGE)
        {
            return UIPoolManager.Instance.GetUIPrefab(GetLargeStar(), ViewID.UI_MainViewNew);
        }
        else if (sizeType == EStarSizeType.STAR_MIDDLE)
        {
            return UIPoolManager.Instance.GetUIPrefab(GetMiddleStar(), ViewID.UI_MainViewNew);
        }
        else if (sizeType == EStarSizeType.STAR_MIDDLE2)
        {
            return UIPoolManager.Instance.GetUIPrefab(GetMiddle2Star(), ViewID.UI_MainViewNew);
        }
        else
        {
            return UIPoolManager.Instance.GetUIPrefab(GetSmallStar(), ViewID.UI_MainViewNew);
        }
    }

    /// <summary>
    /// 外部接口，直接调用小星星显示接口
    /// </summary>
    /// <param name="table"></param>
    public static void UpdateStarShow(UITable table, int showCount, int activeCount, EStarSizeType sizeType)
    {
        List<string> starSpriteList = GetStarShowSpriteList(showCount, activeCount);

        // When showCount is zero or less the list is null, so a null dataset with a count of 0 is
        // passed on.
        int cellNum = 0;
        if (starSpriteList != null && starSpriteList.Count > 0)
        {
            cellNum = starSpriteList.Count;
        }
        table.UpdateContainer<string, UISprite>(starSpriteList, cellNum, GetFitSizeStarPrefab(sizeType), UpdateStarSprite);
    }

    /// <summary>
    /// 外部接口，直接调用小星星显示接口
    /// </summary>
    /// <param name="grid"></param>
    public static void UpdateStarShow(UIGrid grid, int showCount, int activeCount, EStarSizeType sizeType = EStarSizeType.STAR_SMALL)
    {
        // Same steps as the UITable overload; here the size defaults to small.
        List<string> starSpriteList = GetStarShowSpriteList(showCount, activeCount);
        int cellNum = 0;
        if (starSpriteList != null && starSpriteList.Count > 0)
        {
            cellNum = starSpriteList.Count;
        }
        grid.UpdateContainer<string, UISprite>(starSpriteList, cellNum, GetFitSizeStarPrefab(sizeType), UpdateStarSprite);
    }

    /// <summary>
    /// 根据Show和Active的数量生成一个所需要的Sprite集合
    /// 这样方便和基础组件对接UIGrid和UITable 
    /// </summary>
    /// <param name="showCount"></param>
    /// <param name="activeCount"></param>
    /// <returns></returns>
    private static List<string> GetStarShowSpriteList(int showCount, int activeCount)
    {
        if (showCount <= 0)
        {
            return null;
        }
        // Rows are capped at seven stars.
        if (showCount > 7)
        {
            showCount = 7;
        }
        // activeCount is clamped only from above; a negative value is left as is and simply lights
        // no star.
        if (activeCount > showCount)
        {
            activeCount = showCount;
        }
        // Worked example: showCount 9 and activeCount 3 become 7 entries, three lit names followed
        // by four unlit ones.
        List<string> starInfoList = new List<string>(showCount);
        for (int i = 0; i < showCount; i++)
        {
            if (i < activeCount)
            {
                starInfoList.Add(ACTIVE_STAR_SPRITE_NAME);
            }
            else
            {
                starInfoList.Add(DEACTIVE_STAR_SPRITE_NAME);
            }
        }
        return starInfoList;
    }

    /// <summary>
    /// 外部接口禁止调用
    /// </summary>
    /// <param name="spriteName"></param>
    /// <param name="sprite"></param>
    private static void UpdateStarSprite(string spriteName, UISprite sprite)
    {
        // Called once per cell with that cell's entry from the sprite list.
        sprite.spriteName = spriteName;
    }
}
