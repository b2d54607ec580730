/*
 * Fills the detail panel for one magic item: name, level, progress, skill description and its
 * passive skill rows, plus the upgrade-unlocked skills listed below a tip label. RefreshView reads
 * values from the array returned by MagicDataMgr.ParseTagItemData and from the item's MagicCfg.
 * showItem then destroys the old rows and rebuilds them through createItem. Ownership state sets
 * the equip button's gray state, and the caller can adjust the marker and equip objects through
 * the callback it passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameFramework;

public class UIMagicListView : MonoBehaviour
{
    private const int NUM = 6;
    /// <summary>
    /// The y position of the first passive row; each further row is Height lower.
    /// </summary>
    private const float PosY = -220;
    private const float Height = 40;

    /// <summary>
    /// showItem picks between these tips by whether upMagic is 0.
    /// </summary>
    private static string tip1 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("841").Text;
    private static string tip2 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("842").Text;

    private UILabel labelName;
    private GameObject isHeroHas;
    private UIProgressBar progressBar;
    private UILabel labelBar;
    private UILabel labelLv;
    private UILabel labelDesc;
    private UISprite spriteAttr;
    private UISprite spriteQuality;
    private GameObject iconGo;
    private UILabel labelMagicLv;
    private UIButton equipBtn;
    private UIButton strategosBtn;
    private GameObject parentGo;
    private UILabel labelTip;
    private GameObject equipGo;
    private UIScrollView scrollView;
    private GameObject prefab;
    private tagItemData tagItemData;
    private PartRewardItem magicItem;
    private UISprite attackType;

    List<MagicAttrItem> items = new List<MagicAttrItem>();

    // Use this for initialization
    void Awake()
    {
        labelName = gameObject.FindThenScript<UILabel>("Wupin/Mingcheng");
        isHeroHas = gameObject.FindCom("Wupin/Zhuangtai");
        progressBar = gameObject.FindThenScript<UIProgressBar>("propressBar");
        labelBar = gameObject.FindThenScript<UILabel>("propressBar/Shuzhi");
        labelLv = gameObject.FindThenScript<UILabel>("Lv/lv/labelLv");
        labelDesc = gameObject.FindThenScript<UILabel>("Miaoshu");
        spriteAttr = gameObject.FindThenScript<UISprite>("Wupin/Shuxing");
        spriteQuality = gameObject.FindThenScript<UISprite>("Wupin/Kuang");
        iconGo = gameObject.FindCom("Icon");
        labelMagicLv = gameObject.FindThenScript<UILabel>("Lv/labelLv");
        labelTip = gameObject.FindThenScript<UILabel>("Container/Yijiesuo");

        equipGo = gameObject.FindCom("Anniu2/TuiJian");
        equipBtn = gameObject.FindThenScript<UIButton>("Anniu2/TuiJian");
        strategosBtn = gameObject.FindThenScript<UIButton>("Anniu2/PaiHangBang");
        scrollView = gameObject.FindThenScript<UIScrollView>("Container");
        parentGo = gameObject.FindCom("Container");
        prefab = gameObject.FindCom("Container/Item");

        var slot = GameUtil.AddChild(gameObject.FindCom("Wupin"),
            UIPoolManager.Instance.GetUIPrefab(PartRewardItem.GetPartItemPrefab(), ViewID.New_UI_MagicWeapon));
        magicItem = slot.AddComponent<PartRewardItem>();
        attackType = gameObject.FindThenScript<UISprite>("Wupin/attackType");
    }

    public void SetEquipBtnClickAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(equipBtn, callback);
    }

    public void SetStrategosBtnClickAction(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(strategosBtn, callback);
    }

    public void RefreshView(tagItemData data, Action<GameObject, GameObject, tagItemData> stateObjAct)
    {
        this.tagItemData = data;
        // The casts below unbox, so args[5] and args[2] must hold boxed ints and args[11] a boxed
        // float, or an InvalidCastException is thrown. args[5] is the level, combined with the
        // magic's skillId to form the skill key.
        object[] args = MagicDataMgr.GetInstance().ParseTagItemData(data);
        MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;

        if (magicCfg != null)
        {
            var skillCfg = SkillCfgHelper.instance.GetCfg(magicCfg.skillId + "_" + args[5]);

            labelMagicLv.text = "lv." + args[5];
            progressBar.value = (float)args[11];
            labelName.text = magicCfg.name;
            labelBar.text = args[6].ToString();
            if (skillCfg != null)
            {
                labelDesc.text = skillCfg.desc;
            }

            showItem(magicCfg, (int)args[5]);
            magicItem.SetData(data, false, false, false, true);
            magicItem.SetStateShow(false);
            attackType.spriteName = RoleCfgHelper.instance.GetAttackTypeStr(magicCfg.attackType);
        }
        // When args[2] is 1, the ownership marker is shown and the equip button and sprite are
        // grayed. This runs even when no MagicCfg was found.
        bool isMy = (int)args[2] == 1 ? true : false;
        isHeroHas.SetActive(isMy);
        GameUtil.GrayBtn(equipBtn, isMy);
        GameUtil.GraySprite(equipGo, isMy);
        if (stateObjAct != null)
        {
            // Called last, so the caller's changes to the marker and equip objects override the
            // defaults set here.
            stateObjAct(isHeroHas, equipGo, data);
        }
    }

    private void showItem(MagicCfg magicCfg, int magicLv)
    {
        scrollView.ResetPosition();
        for (int i = 0, max = items.Count; i < max; i++)
        {
            UnityEngine.Object.Destroy(items[i].gameObject);
        }
        items.Clear();

        // skillId_passive is a comma list of skill ids, each looked up at the current magic level.
        var split = magicCfg.skillId_passive.Split(',');

        SkillCfg skillCfg;
        var count = split.Count();
        MagicAttrItem item = null;
        for (int i = 0; i < count; i++)
        {
            item = createItem();
            if (item == null)
                continue;

            // Row i sits at -220 - 40 * i, so three passive rows land at -220, -260 and -300.
            item.transform.localPosition = new UnityEngine.Vector3(-29, PosY - Height * i);

            skillCfg = SkillCfgHelper.instance.GetCfg(split[i] + "_" + magicLv);
            // A missing config still leaves the row in place, just without text.
            if (skillCfg == null)
                continue;

            item.UpdateItem(skillCfg);
        }

        if (item != null)
        {
            // The tip goes one row below the last passive row, so after -300 it sits at -340.
            labelTip.transform.localPosition = new UnityEngine.Vector3(35, item.transform.localPosition.y - Height, 0);
        }

        labelTip.gameObject.SetActive(true);
        // int.Parse requires upMagic to be numeric; 0 shows tip2 and lists no unlock rows.
        if (int.Parse(magicCfg.upMagic) == 0)
        {
            labelTip.text = tip2;
            return;
        }
        labelTip.text = tip1;

        string equipId = string.Empty;
        string lv = string.Empty;
        string skillLv = string.Empty;

        // With no unlock skills, the tip label is hidden as well.
        if (magicCfg.Skill_UnLock.Equals("0") || string.IsNullOrEmpty(magicCfg.Skill_UnLock))
        {
            labelTip.gameObject.SetActive(false);
            return;
        }

        var split2 = magicCfg.Skill_UnLock.Split(',');


        var length = split2.Count();

        float posY = 0;
        for (int i = 0; i < length; i++)
        {
            // posY is the same on every pass, one row below the tip. With the tip at -340, entry i
            // sits at -380 - 40 * i, and skipped empty entries still advance i.
            posY = labelTip.transform.localPosition.y - Height;
            if (split2[i] == string.Empty)
                continue;

            var split1 = split2[i].Split('_');
            // An entry with fewer than three parts keeps the values from the previous entry, or
            // empty strings if it is the first.
            if (split1.Length >= 3)
            {
                equipId = split1[0];
                skillLv = split1[1];
                lv = split1[2];
            }

            item = createItem();
            if (item == null)
                continue;

            item.transform.localPosition = new UnityEngine.Vector3(-29, posY - Height * i);

            skillCfg = SkillCfgHelper.instance.GetCfg(equipId + "_" + skillLv);
            if (skillCfg == null)
                continue;
            // lv becomes the quality text, and isLock false selects the colored quality wording in
            // MagicAttrItem.
            item.UpdateItem(skillCfg, lv, false);
        }

        if (split2.Count() == 0)
        {
            labelTip.text = string.Empty;
        }
    }

    /// <summary>
    /// Clones the Item template under Container. It is activated before AddComponent so the row's
    /// Awake binds its labels at once, and the row is recorded in items for the next rebuild.
    /// </summary>
    private MagicAttrItem createItem()
    {
        var slot = GameUtil.AddChild(parentGo, prefab);
        slot.SetActive(true);
        MagicAttrItem item = slot.AddComponent<MagicAttrItem>();
        items.Add(item);

        return item;
    }
}
