/*
 * Fills one row of an item-source list that points to a copy level. SetData reads the copy config
 * and its world map config to show the name, map and open state, and RefreshTimes shows the
 * remaining attempts for levels of type 1. Start wires the button to open the level details and
 * makes clicks on a closed row show a tip.
 */
using NSGameData;
using UIEventSystem;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 装备获得途径
/// </summary>
public class PartGainItem : MonoBehaviour, IEquipItemGain
{
    private static GameObject _Prefab = null;

    public int id;
    private CopyCfg cfg;
    private bool isOpen;

    public static string Prefab
    {
        get { return "Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/Compose/Part_GainItem.prefab"; }
    }

    void Start()
    {
        EventDelegate.Set(this.transform.Find("Btn").GetComponent<UIButton>().onClick, () =>
        {
            var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(id);
            CopyLevelDetailsLogic.DirectShowView(copyCfg, true);
        });

        // Clicks on the row itself only act while the level is closed; when it is open, the Btn
        // child handles entry.
        UIEventListener.Get(gameObject).onClick = obj =>
        {
            if (!isOpen)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("682").Text);
            }
        };
    }

    /// <summary>
    /// Expects data to be an EquipItemGainDataCopy, and renames the game object to the copy id.
    /// </summary>
    public void SetData(IEquipItemGainData data)
    {
        var copyData = data as EquipItemGainDataCopy;
        this.id = copyData.CopyId;
        this.name = string.Format("{0}", copyData.CopyId);

        cfg = CopyCfgHelper.Instance.GetCopyCfg(id);
        // On a missing copy or map config it logs and stops, leaving the labels and isOpen as they
        // were.
        if (cfg == null)
        {
            GameUtil.ConfigErrorLog("CopyCfg 无关卡ID=" + id);
            return;
        }

        WorldMapCfg worldMapCfg = WorldMapCfgHelper.Instance.GetCfg(cfg.mapID);
        if (worldMapCfg == null)
        {
            GameUtil.ConfigErrorLog("WorldMapCfg 无mapID=" + cfg.mapID);
            return;
        }

        transform.Find("Name").GetComponent<UILabel>().text = cfg.name +
                                                            (cfg.levelType == 0
                                                                ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance
                                                                      .GetCfg("683").Text
                                                                : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance
                                                                      .GetCfg("684").Text);
        transform.Find("Times").gameObject.SetActive(cfg.levelType == 1);
        transform.Find("Elite").GetComponent<UILabel>().text = string.Empty;
        transform.Find("Map").GetComponent<UILabel>().text = worldMapCfg.name;

        isOpen = CopyDataMgr.Instance.IsOpenLevel(cfg);
        // Btn and notOpen are shown one at a time, following the level's open state.
        transform.Find("Btn").gameObject.SetActive(isOpen);
        transform.Find("notOpen").gameObject.SetActive(!isOpen);

        RefreshTimes();
    }
    
    public void RefreshTimes()
    {
        // cfg has to be set by SetData first.
        if (cfg.levelType == 1)
        {
            TagCopyLevelRecord record = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(cfg.levelID);
            // Remaining attempts are resetNum minus the used count, e.g. resetNum 3 and
            // currentCount 1 shows "(2/3)"; with no record the count shows 0.
            int num = record != null ? cfg.resetNum - record.currentCount : 0;
            transform.Find("Times").GetComponent<UILabel>().text = "(" + num.ToString() + "/" + cfg.resetNum + ")";
        }
    }

    public bool BgActive
    {
        set { transform.Find("bg").GetComponent<UISprite>().alpha = value ? 1f : 1f; }
    }

    public int BgHeight
    {
        set
        {
            // This adds to the current heights rather than setting them, so each assignment grows
            // the row and its background by value.
            this.gameObject.GetComponent<UIWidget>().height += value;
            transform.Find("bg").GetComponent<UISprite>().height += value;
        }
    }
}
