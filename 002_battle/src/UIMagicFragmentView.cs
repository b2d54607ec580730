/*
 * Shows a magic fragment's progress toward composing the full magic and previews the skills the
 * composed magic unlocks. RefreshView fills the name, slot and progress from the MagicCfg, then
 * synthMagic rebuilds the skill rows below the description. The get and compose buttons forward to
 * actions supplied through SetGetBtnClickAction and SetSynthBtnClickAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework;
using UnityEngine;

public class UIMagicFragmentView : MonoBehaviour
{
    /// <summary>
    /// Vertical spacing between skill rows.
    /// </summary>
    private const float Height = 50;

    private UILabel labelName;
    private UIProgressBar progressBar;
    private UILabel labelBar;
    private UILabel labelDesc;
    private UIButton getBtn;
    private UIButton synthBtn;
    private GameObject prefab;
    private GameObject parentGo;
    private UIScrollView scrollView;
    private PartRewardItem magicItem;
    private Action synthFun;
    private Action getFun;

    List<MagicAttrItem> items = new List<MagicAttrItem>();

    // Use this for initialization
    void Awake()
    {
        labelName = gameObject.FindThenScript<UILabel>("Wupin/Mingcheng");
        progressBar = gameObject.FindThenScript<UIProgressBar>("propressBar");
        labelBar = gameObject.FindThenScript<UILabel>("propressBar/Shuzhi");

        labelDesc = gameObject.FindThenScript<UILabel>("Shuxingyulan/Container/Miaoshu");
        prefab = gameObject.FindCom("Shuxingyulan/Container/Item");
        parentGo = gameObject.FindCom("Shuxingyulan/Container");
        scrollView = gameObject.FindThenScript<UIScrollView>("Shuxingyulan/Container");

        getBtn = gameObject.FindThenScript<UIButton>("Lv/TuiJian");
        synthBtn = gameObject.FindThenScript<UIButton>("HechengAnniu");

        var slot = GameUtil.AddChild(gameObject.FindCom("Wupin"),
            UIPoolManager.Instance.GetUIPrefab(PartRewardItem.GetPartItemPrefab(), ViewID.New_UI_MagicWeapon));

        magicItem = slot.AddComponent<PartRewardItem>();

        // The lambdas read getFun and synthFun at click time, so the actions can be set before or
        // after Awake.
        UIUtility.SetButtonEventDelegate(getBtn, () =>
        {
            if (getFun != null)
            {
                getFun();
            }
        });

        UIUtility.SetButtonEventDelegate(synthBtn, () =>
        {
            if (synthFun != null)
            {
                synthFun();
            }
        });
    }

    public void SetSynthBtnClickAction(Action action)
    {
        synthFun = action;
    }

    public void SetGetBtnClickAction(Action action)
    {
        getFun = action;
    }

    private void synthMagic(MagicCfg magicCfg)
    {
        labelDesc.text = magicCfg.description;

        scrollView.ResetPosition();
        for (int i = 0, max = items.Count; i < max; i++)
        {
            UnityEngine.Object.Destroy(items[i].gameObject);
        }
        items.Clear();

        // Rows start 20 units below the bottom of the description label. Example: a description at
        // y -10 with height 60 puts the first row at -90.
        float posY = labelDesc.transform.localPosition.y - labelDesc.height - 20;
        var split = magicCfg.Skill_UnLock.Split(',');
        var count = split.Count();
        for (int i = 0; i < count; i++)
        {
            // Empty and "0" entries are skipped, but i still advances, so a skipped entry leaves a
            // gap of one row.
            if (split[i] == string.Empty || split[i] == "0")
                continue;

            // Each entry is expected as skillId_skillLv_lv: the first two parts form the skill
            // config key, and lv is passed to the row as its quality text.
            var split1 = split[i].Split('_');
            var skillId = split1[0];
            var skillLv = split1[1];
            var lv = split1[2];
            var slot = GameUtil.AddChild(parentGo, prefab);
            slot.SetActive(true);
            // The row is activated before AddComponent, so its Awake binds the labels before
            // UpdateItem.
            var item = slot.AddComponent<MagicAttrItem>();
            items.Add(item);
            if (item == null)
                continue;

            // Row i sits at posY - 50 * i, so the third entry in the example lands at -190.
            item.transform.localPosition = new UnityEngine.Vector3(-29, posY - Height * i);

            var skillCfg = SkillCfgHelper.instance.GetCfg(skillId + "_" + skillLv);
            if (skillCfg == null)
                continue;
            item.UpdateItem(skillCfg, lv, false);
        }
    }

    public void RefreshView(tagItemData data)
    {
        var cfg = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;
        if (cfg != null)
        {
            labelName.text = cfg.name;
            magicItem.SetData(data, false, false, false, true);
            magicItem.SetStateShow(false);
            // Float division gives the fill ratio, so 3 fragments of 10 needed shows 0.3 and
            // "3/10".
            progressBar.value = (float)data.count / cfg.composeNeedNum;
            labelBar.text = data.count + "/" + cfg.composeNeedNum;

            synthMagic(cfg);
        }
    }
}
