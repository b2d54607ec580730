/*
 * Creates and maintains the floating name titles over main-city buildings, one per entry in the
 * shared UIMainTitleRule dictionary. The constructor loads the title prefab. UpdateAllPosition
 * then clones missing title objects under the city root, places or hides each by city type, and
 * destroys those whose type has no position. UpdateTitleEnableState greys out picture titles for
 * buildings not yet open at the main role's level. UpdateStatusTitlePic, called every frame, swaps
 * the four career titles between label and picture every few seconds. Red-point listeners toggle a
 * HotPoint child on some titles.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using InterLayer;
using NSGameData;
using CONFIG_RedPoint;


public class UIMainCityTitle
{
    private GameObject cityGo;
    private GameObject titlePrefab;

    /// <summary>
    /// The last positions passed to UpdateAllPosition; UpdateSingle reads this field, so it must be
    /// set before any title is updated.
    /// </summary>
    private Dictionary<eCityType, Vector3> titlePositions;
    private Action cancel;
    /// <summary>
    /// Seconds accumulated since the last career-title swap.
    /// </summary>
    private float timeCal = 0;
    /// <summary>
    /// Swap period in seconds.
    /// </summary>
    private float perRefreshTime = 3.0f;
    /// <summary>
    /// Number of swaps so far; odd counts show the career picture and even counts show the label.
    /// </summary>
    private int cnt = 0;


    public UIMainCityTitle(GameObject obj, Dictionary<eCityType, Vector3> positions)
    {
        cityGo = obj;
        // The prefab is loaded before UpdateAllPosition because AddTitleGo clones it.
        titlePrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Main/PART_CityTitleItem.prefab", typeof(GameObject), false) as GameObject;
        Dictionary<eCityType, MainTitleData> dic = UIMainTitleRule.instance.GetMainTitleDic();
        UpdateAllPosition(positions);
        // Runs after UpdateAllPosition, because it reads the title objects that call creates.
        UpdateTitleEnableState();
        EnableEvtListening();
    }


    public void EnableEvtListening()
    {
        cancel.DoOnceNull();
    }

    public void DisableEvtListening()
    {
        cancel = cancel.DoOnceNull();
    }

    public void Clear()
    {
        // With cityGo null, later AddTitleGo calls do nothing; title objects already created are
        // not destroyed here.
        cityGo = null;
        titlePrefab = null;
        titlePositions = null;
        DisableEvtListening();
    }

    void AddTitleGo(MainTitleData titleData)
    {
        if (cityGo == null)
            return;

        // An existing object is kept, so repeated calls don't duplicate titles.
        if (titleData.titleGo != null)
            return;

        titleData.titleGo = GameUtil.AddChild(cityGo, titlePrefab);
        titleData.titleGo.name = titleData.cityType.ToString();
        ChangeTitleName(titleData);
        // hasRedPoint is always true, so every new title goes through SetRedPointEventWithType,
        // which then filters by red-point type.
        if (titleData.hasRedPoint())
        {
            SetRedPointEventWithType(titleData.hotPoint, titleData.titleGo);
        }
    }

    /// <summary>
    /// Picture titles show the config sprite; other titles show titleName in the label. Career
    /// titles also get a fixed spriteTitle sprite per career, the same names
    /// UIMainTitleRule.SetTitlePic uses.
    /// </summary>
    public void ChangeTitleName(MainTitleData titleData)
    {
        if (titleData != null && titleData.titleGo != null)
        {
            var nameLabel = titleData.titleGo.transform.Find("label").GetComponent<UILabel>();
            var namePic = titleData.titleGo.transform.Find("sprite").GetComponent<UISprite>();

            if (titleData.isPicture)
            {
                nameLabel.gameObject.SetActive(false);
                namePic.gameObject.SetActive(true);
                namePic.spriteName = titleData.titleCfg.picturePath;
                // Sizes the sprite to its atlas entry when one is found; otherwise the current
                // size stays.
                if (namePic.GetAtlasSprite() != null)
                {
                    namePic.width = namePic.GetAtlasSprite().width;
                    namePic.height = namePic.GetAtlasSprite().height;
                }

            }
            else
            {
                nameLabel.gameObject.SetActive(true);
                namePic.gameObject.SetActive(false);
                nameLabel.text = titleData.titleName;
            }

            // Only the four career city types get the career sprite below.
            if (titleData.cityType == eCityType.CareerMagic ||
                titleData.cityType == eCityType.CareerPriest ||
                titleData.cityType == eCityType.CareerSwordsMan ||
                titleData.cityType == eCityType.CareerWarrior)
            {
                string str = string.Empty;
                switch (titleData.cityType)
                {
                    case eCityType.CareerWarrior:
                        str = "StrAlex";
                        break;
                    case eCityType.CareerSwordsMan:
                        str = "StrWalker";
                        break;
                    case eCityType.CareerMagic:
                        str = "strWarlock";
                        break;
                    case eCityType.CareerPriest:
                        str = "StrShooter";
                        break;
                }

                UISprite spt = null;
                var titleObj = titleData.titleGo;
                if (titleObj != null)
                {
                    spt = titleObj.transform.FindChild("spriteTitle").GetComponent<UISprite>();
                }
                if (spt != null)
                    spt.spriteName = str;
            }
        }
    }


    /// <summary>
    /// Tints only picture titles: a building not open at the main role's level gets grey 0.3882353
    /// per colour channel at full alpha, and an open one gets white.
    /// </summary>
    public void UpdateTitleEnableState()
    {
        tagPlayerData mainPlayer = NSGameData.GameData.MainRole;
        var mainTitleData = UIMainTitleRule.instance.GetMainTitleDic();
        foreach (var item in mainTitleData)
        {
            MainTitleData titleData = item.Value;
            if (!titleData.isPicture)
                continue;

            // Expects each picture title to already have an object, which UpdateAllPosition
            // creates.
            UISprite sprite = titleData.titleGo.FindThenScript<UISprite>("sprite");
            bool isFuturePlain = !MainCityBuildingMgr.isBuilderOpen(titleData.cityType, mainPlayer.Level);

            var normalColor = 0.3882353f;
            sprite.color = isFuturePlain ? new Color(normalColor, normalColor, normalColor, 1) : Color.white;
        }
    }

    /// <summary>
    /// Call once per frame, since it accumulates Time.deltaTime until the total passes
    /// perRefreshTime.
    /// </summary>
    public void UpdateStatusTitlePic()
    {
        timeCal += Time.deltaTime;
        // For example, at 60 fps the swap fires just after 3 seconds; the first swap (cnt 1) shows
        // pictures and the second (cnt 2) shows labels.
        if (timeCal > perRefreshTime)
        {
            timeCal = 0;
            cnt++;
            bool showPic = false;
            if (cnt % 2 == 1)
            {
                showPic = true;
            }

            var dicMainTitle = UIMainTitleRule.instance.GetMainTitleDic();
            // All four career entries must be in the dictionary; the indexer throws
            // KeyNotFoundException otherwise.
            MainTitleData titleData = dicMainTitle[eCityType.CareerMagic];
            UpdateShowNameOrPic(titleData, showPic);

            titleData = dicMainTitle[eCityType.CareerPriest];
            UpdateShowNameOrPic(titleData, showPic);

            titleData = dicMainTitle[eCityType.CareerSwordsMan];
            UpdateShowNameOrPic(titleData, showPic);

            titleData = dicMainTitle[eCityType.CareerWarrior];
            UpdateShowNameOrPic(titleData, showPic);
        }
    }

    public void UpdateAllPosition(Dictionary<eCityType, Vector3> posDic)
    {
        titlePositions = posDic;
        var mainTitleData = UIMainTitleRule.instance.GetMainTitleDic();
        foreach (var item in mainTitleData)
        {
            MainTitleData titleData = item.Value;
            // A title without an object gets one before positioning, as long as cityGo is still
            // set.
            if (titleData.titleGo == null)
                AddTitleGo(titleData);
            UpdateSingle(titleData);
        }
    }

    void UpdateShowNameOrPic(MainTitleData titleData, bool showPic)
    {
        if (titleData.titleGo == null)
            return;

        // Picture titles are never swapped here; only label titles alternate.
        if (titleData.isPicture)
            return;

        // showPic shows only the career sprite; otherwise only the label shows. The name sprite
        // stays hidden in both cases.
        if (showPic)
        {
            titleData.titleGo.transform.FindChild("spriteTitle").gameObject.SetActive(true);
            titleData.titleGo.transform.FindChild("label").gameObject.SetActive(false);
            titleData.titleGo.transform.FindChild("sprite").gameObject.SetActive(false);
        }
        else
        {
            titleData.titleGo.transform.FindChild("spriteTitle").gameObject.SetActive(false);
            titleData.titleGo.transform.FindChild("label").gameObject.SetActive(true);
            titleData.titleGo.transform.FindChild("sprite").gameObject.SetActive(false);
        }
    }

    void UpdateSingle(MainTitleData titleData)
    {
        // A type without a position loses its object, but its entry stays in the dictionary.
        if (!titlePositions.ContainsKey(titleData.cityType))
        {
            if (titleData.titleGo != null)
                GameObject.Destroy(titleData.titleGo);
            return;
        }

        if (titleData.titleGo == null)
            return;
        // Visible titles sit at the world position plus the config offset, applied in local space;
        // hidden ones are just deactivated.
        if (titleData.isShow)
        {
            var go = titleData.titleGo;
            var trans = go.transform;
            go.SetActive(true);
            trans.position = titlePositions[titleData.cityType];
            var finalPos = trans.localPosition + new Vector3(titleData.titleCfg.offsetX, titleData.titleCfg.offsetY);
            trans.localPosition = finalPos;
        }
        else
        {
            titleData.titleGo.SetActive(false);
        }
    }

    /// <summary>
    /// Only the five home-window red-point types get a listener; other types are ignored. The
    /// listener sets the HotPoint child's active state from the node and logs an error if that
    /// child is missing.
    /// </summary>
    void SetRedPointEventWithType(RedPointMap.RedPointType type, GameObject obj)
    {
        switch (type)
        {
            case RedPointMap.RedPointType.HOME_WINDOW_FISHING_STAGE:
            case RedPointMap.RedPointType.HOME_WINDOW_ARENA:
            case RedPointMap.RedPointType.HOME_WINDOW_STORE:
            case RedPointMap.RedPointType.HOME_WINDOW_GROUP:
            case RedPointMap.RedPointType.HOME_WINDOW_PVE:
                {
                    RedPointManager.Instance.AddRedPointEvent(type, obj,
                        (node) =>
                        {
                            // Skips the update if the title object was destroyed before the red
                            // point fires.
                            if (obj == null)
                                return;
                            var show = obj.transform.Find("HotPoint");
                            if (show != null)
                            {
                                show.gameObject.SetActive(node.IsShow());
                            }
                            else
                            {
                                Debug.LogError("主场景中title对象" + obj.name + "中未找到HotPoint资源");
                            }
                        }
                     );
                }
                break;
            default:
                break;
        }
    }
}
