/*
 * Icon cell for one fetter. There is no Awake, so InitViewBindElement must be called before
 * SetFettersInfoData to bind the sprite and texture. The data object is stored and read again when
 * the cell is clicked, so the click reports the ids of the most recently set data.
 */
using System;
using UnityEngine;

public class PartFettersInfo : MonoBehaviour
{
    private static GameObject obj;
    /// <summary>
    /// Prefab path returned by GetPrefab.
    /// </summary>
    private static string path = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersItem.prefab";

    private UISprite qualityIcon;
    private UITexture headIcon;
    private FettersInfoData fettersData;

    public static string GetPrefab()
    {
        return path;
    }

    public void InitViewBindElement()
    {
        qualityIcon = gameObject.FindThenScript<UISprite>("bg");
        headIcon = gameObject.FindThenScript<UITexture>("icon");
    }

    /// <summary>
    /// An inactive fetter is shown grayed: IsActive false becomes isGray true.
    /// </summary>
    public void SetFettersInfoData(FettersInfoData fettersData)
    {
        this.fettersData = fettersData;
        SetHeadIcon(fettersData.HeadIcon, !fettersData.IsActive);
        SetQualityIcon(fettersData.QualityIcon, !fettersData.IsActive);
    }

    private void SetHeadIcon(string iconName, bool isGray)
    {
        // An empty icon name leaves both the texture and its gray state as they were.
        if (string.IsNullOrEmpty(iconName))
        {
            return;
        }

        GameUtil.LoadHeadIcon(headIcon, iconName);
        GameUtil.GrayTexture(headIcon, isGray);
    }

    private void SetQualityIcon(string qualityIconName, bool isGray)
    {
        if (string.IsNullOrEmpty(qualityIconName))
        {
            // An empty sprite name leaves both the sprite and its gray state unchanged.
            return;
        }

        qualityIcon.spriteName = qualityIconName;
        GameUtil.GraySprite(qualityIcon, isGray);
    }

    public FettersInfoData GetFettersInfoData()
    {
        return fettersData;
    }

    public void SetClickAction(Action<int, int> action)
    {
        // The ids are read from fettersData at click time, not at registration. A null action is
        // ignored, and reassigning replaces the earlier handler.
        gameObject.GetEvtListener().onClick = a =>
            {
                var heroModelId = fettersData.HeroModelId;
                var fetterId = fettersData.FettersId;
                if (action != null)
                {
                    action(heroModelId, fetterId);
                }
            };
    }
}


/// <summary>
/// Plain data for one fetter cell. HeroModelId and FettersId are passed to the click action, and
/// IsActive decides graying.
/// </summary>
public class FettersInfoData
{
    public int HeroModelId { get; set; }
    public int FettersId { get; set; }
    public string QualityIcon { get; set; }
    public string HeadIcon { get; set; }
    public bool IsActive { get; set; }
}
