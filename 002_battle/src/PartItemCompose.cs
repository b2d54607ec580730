/*
 * Shows one compose recipe as a material slot and a result slot. SetData looks up the compose
 * config for the material id, stores the result id and cost, and labels the material with owned
 * over needed, in red when short. The result slot shows how many results the owned material could
 * make.
 */
using ItemNameSpace;
using UIEventSystem;
using UnityEngine;
using UnityEngine.UI;


public class PartItemCompose : MonoBehaviour
{
    private static string m_Prefab = "Assets/UIPrefab/MainCity/ItemBag/PART_ComposeItem.prefab";

    private GameObject m_Part;
    private ItemSlot m_Mate;
    private ItemSlot m_New;

    public int m_nNewId;
    public int m_nMateId;

    public int m_nCost;

    public static string GetIconPrefab()
    {
        return m_Prefab;
    }

    void Awake()
    {
        Init();
    }

    void Init()
    {
        if (null != m_Part)
            return;

        m_Part = transform.gameObject;

        m_Mate = transform.Find("mate").gameObject.AddComponent<ItemSlot>();
        m_New = transform.Find("new").gameObject.AddComponent<ItemSlot>();
    }

    public void SetData(int mateId, bool showNewCount = true)
    {//只能是材料奇偶为魔晶或碎片并且策划一定要给材料ID
        Init();
        ComposeCfg cfg = ItemCfgHelper.instance.GetItemComposeCfg(mateId);

        if (cfg == null)
        {
            return;
        }

        m_nMateId = mateId;
        m_nNewId = cfg.id;
        m_nCost = cfg.cost;
        int needNum = NSGameData.GameData.Instance.GetItemCountByModelId(mateId);

        m_Mate.UpdateWithData(mateId);
        if (needNum < cfg.mate1Count)
        {
            m_Mate.SetName("[ff0000]" + needNum + "[-][ffffff]/" + cfg.mate1Count + "[-]");
        }
        else
        {
            m_Mate.SetName(needNum + "/" + cfg.mate1Count);
        }


        int newCount = 0;
        if (showNewCount)
        {
            // Integer division rounds down, e.g. 7 owned with mate1Count 3 gives 2; with
            // showNewCount false the result count is 0.
            newCount = needNum / cfg.mate1Count;
        }

        var newInfo = new ItemInfo(cfg.id, newCount);
        m_New.UpdateWithData(newInfo);
    }
}
