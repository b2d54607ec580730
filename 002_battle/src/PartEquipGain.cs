/*
 * Fills a panel that lists where an item can be obtained. It shows the item's icon and name,
 * builds gain entries from the item's ItemGainCfg, sorts them, and creates one row component per
 * entry in a scrolling grid. SetData drives the process: it skips the work while the grid is
 * inactive, logs and stops when no config exists, and falls back to the config's description text
 * when no entries are built. For soul items, when a SoulCount label exists, it also shows the
 * owned count against the count needed for the linked role. OrganizeData parses the
 * comma-separated shop, level and unlink fields and adds the trial list; OrganizeView maps each
 * entry's GainType to a row component.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using MultiTasks;
using UnityEngine;

public class PartEquipGain {
    private UILabel name;
    private PartItemIcon icon;
    private UIScrollView ds_scrollView;
    private UIGrid grid;

    private PartType type;
    private UILabel noneTxt;
    private Transform iconParent;
    /// <summary>
    /// Clears CurEquip and creates a fresh icon there at 0.8 scale; the none label starts out
    /// active.
    /// </summary>
    public PartEquipGain(Transform obj, PartType type) {
        this.type = type;
        transform = obj;
        gameObject = obj.gameObject;
        name = transform.Find("TxtName").gameObject.GetComponent<UILabel>();
        iconParent = obj.Find("CurEquip");
        iconParent.DeleteAllChild();
        icon = PartItemIcon.GetItemIcon(iconParent.transform, true, true);
        icon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        ds_scrollView = transform.Find("Scroll View").GetComponent<UIScrollView>();
        grid = transform.Find("Scroll View/Grid").gameObject.GetComponent<UIGrid>();
        noneTxt = transform.Find("Label_Gain").GetComponent<UILabel>();
        noneTxt.gameObject.SetActive(true);
    }

    public static string prefab {
        get { return "Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/Compose/Part_Gain.prefab"; }
    }

    public GameObject gameObject { get; private set; }

    public Transform transform { get; private set; }

    public enum PartType {
        Compose,
        Gain,
    }

    public void SetData(int curId) {
        //没有打开相关界面则不重置
        if (!grid.gameObject.activeInHierarchy) {
            return;
        }
        ItemGainCfg cfg = ICfgHelper<ItemGainCfgHelper, ItemGainCfg>.instance.GetItemGainCfg(curId);
        if (cfg == null) {
            GameUtil.ConfigErrorLog("ItemGainCfg 没有id = " + curId);
            return;
        }
        //发送获得面板 需要调整界面物品数量从0开始（不会重置） 故需要将物品ID 传入至此
        icon.SetData(curId);
        name.text = icon.NameTxt + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("878").Text;
        grid.transform.DeleteAllChild();
        List<IEquipItemGainData> list = OrganizeData(cfg);
        OrganizeView(list);
        // Repositioning is deferred through AsynUITask, and each reposition resets the scroll view
        // back to its start position.
        AsynUITask.Run(() => {
            grid.onReposition = () => { ds_scrollView.ResetPosition(); };
            grid.repositionNow = true;
        });

        //如果没有对应的 则通过配表添加说明
        noneTxt.text = string.Empty;
        // The config description is shown only when no gain entry was built.
        if (list.Count == 0) {
            noneTxt.text = cfg.gainDesc;
        }
        var curItemType = ItemCfgHelper.GetItemTypeById(curId);
        if (transform.Find("SoulCount") != null) {
            var lab_cnt = transform.Find("SoulCount").GetComponent<UILabel>();
            // Non-soul items hide the count label and return.
            if (curItemType != ItemBag.EItemTypeDef.SOUL) {
                lab_cnt.gameObject.SetActive(false);
                return;
            }

            int _curCnt = NSGameData.GameData.Instance.GetItemCountByModelId(curId);
            var _stoneCfg = (ItemCfgHelper.instance.GetConfig(curId) as SoulStoneCfg);
            var _anchorId = _stoneCfg.composeTargetId;
            var _role = NSGameData.GameData.Instance.GetRoleDataByModelId(_anchorId);
            int _needCnt;
            // If the player already owns the role, the needed count is that role's risingNumber;
            // otherwise it is the summonNumber found by the stone's target model id.
            if (_role != null) {
                _needCnt = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(_role.TemplateId).risingNumber;
            }
            else {
                _needCnt = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(_anchorId.ToString()).summonNumber;
            }
            // The count shows in red when owned is below needed; for example, 12 of 30 gives
            // [2DC0EF]([ff0000]12[-]/30)[-].
            string _color = _curCnt >= _needCnt ? string.Empty : "[ff0000]";
            lab_cnt.text = "[2DC0EF](" + _color + _curCnt + "[-]/" + _needCnt + ")[-]";
        }

    }



    private List<IEquipItemGainData> OrganizeData(ItemGainCfg cfg)

    {

        List<IEquipItemGainData> listData = new List<IEquipItemGainData>();

        int shopData = 0;

        int copyData = 0;

        string[] shopArr = cfg.shop.Split(',');

        for (int i = 0; i < shopArr.Length; i++)

        {

            // Empty parts from consecutive or trailing commas are skipped. A part that fails to
            // parse still adds a shop entry with id 0, since TryParse leaves 0 on failure.
            if (shopArr[i] == string.Empty) {

                continue;

            }

            shopData = 0;

            int.TryParse(shopArr[i], out shopData);

            listData.Add(new EquipItemGainDataShop(shopData));

        }



        // Trial entries come ready-made from the config and are added unchanged.
        List<EquipItemGainDataTrial> data = cfg.GetTrialList();
        for (int i = 0; i < data.Count; i++)

        {

            listData.Add(data[i]);

        }

        string[] copyArr = cfg.levelIds.Split(',');

        for (int i = 0; i < copyArr.Length; i++)

        {
            string role = copyArr[i];
            if (string.IsNullOrEmpty(role))
            {
                continue;
            }
            copyData = 0;
            int.TryParse(role, out copyData);
            listData.Add(new EquipItemGainDataCopy(copyData));

        }



        //经典战役不在花园解锁

        string unlinks = cfg.unlink;

        // Unlink parts are added as raw strings, with no parsing and no empty check.
        if (!string.IsNullOrEmpty(unlinks))

        {

            string[] unlinkArr = unlinks.Split(',');

            for (int i = 0; i < unlinkArr.Length; i++)

            {

                listData.Add(new EquipItemGainDataUnlink(unlinkArr[i]));

            }

        }



        Comparison<IEquipItemGainData> comparison =(IEquipItemGainData arg1,IEquipItemGainData arg2) =>

        {

            // Open entries sort before closed ones. Within the same open state, a higher
            // DiffTypeSortId comes first; for example, 5 sorts before 2 because 2-5 is negative.
            // Equal ids fall through to InnerTypeSort.
            if (arg1.IsOpen && !arg2.IsOpen) {

                return -1;

            }

            if (!arg1.IsOpen && arg2.IsOpen) {

                return 1;

            }



            int differ = arg2.DiffTypeSortId - arg1.DiffTypeSortId;

            if (differ == 0)

            {

                return arg1.InnerTypeSort(arg2);

            }

            return differ;

        };

        listData.Sort(comparison);

        return listData;

    }



    private void OrganizeView(List<IEquipItemGainData> datas)

    {

        for (int i = 0; i < datas.Count; i++)

        {

            IEquipItemGainData data = datas[i];

            // Each entry gets a pooled row prefab, and the row component added to it depends on
            // the entry's GainType.
            var go = grid.gameObject.AddChildToTarget(UIPoolManager.Instance.GetUIPrefab(PartGainItem.Prefab, ViewID.EquipCompose), false);

            IEquipItemGain item = null;

            switch (data.GainType)

            {

                case EquipItemGainType.Shop:

                    item = go.AddComponent<PartGainItemShop>();

                    item.SetData(data);

                    break;

                case EquipItemGainType.Trial:

                    item = go.AddComponent<PartGainItemTrial>();

                    break;

                case EquipItemGainType.Copy:

                    item = go.AddComponent<PartGainItem>();

                    break;

                case EquipItemGainType.Unlink:

                    item = go.AddComponent<PartGainItemUnlink>();

                    break;

            }

            item.SetData(data);

        }

    }
}
