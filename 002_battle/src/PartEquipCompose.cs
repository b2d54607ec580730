/*
 * Shows one compose step for an equipment part: the target item's coloured name, icon and quality
 * frame, a grid of material icons, and the coin cost. It also plays a staged compose animation
 * across a list of compose ids. SetData stores the ids, sums their config costs and draws the
 * given target. PlayAction then steps through needComposeIds: StarAction redraws the step,
 * ItemAction lights each material, and ItemComposeAction fires the matching effect.
 * ItemComposeFinishAction advances effectShowIndex, reports it through ActionComplete, and either
 * starts the next step or calls the finish action. StopComposeEffect cancels pending Invoke and
 * coroutine work, so calling SetData or disabling the object interrupts a running sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using MultiTasks;
using UnityEngine;

public class PartEquipCompose : MonoBehaviour {
    public static string prefab {
        get { return "Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/Compose/Part_Compose.prefab"; }
    }

    private UILabel name;
    private UISprite quality;

    private GameObject icon;
    private UISprite branch;
    private UILabel costTxt;

    private List<PartComposeItem> mateList = new List<PartComposeItem>();
    private UIGrid mates;
    private UILabel costType;

    private GameObject effect;
    private List<GameObject> composeEffects = new List<GameObject>();
    private int effectShowIndex;
    private Vector3 newItemPos;

    public int cost { get; private set; }

    public List<int> needComposeIds { get; private set; }

    public PartComposeItem.ItemOnClick mateOnClick;

    public Action<int> ActionComplete;

    private void Awake() {
        name = gameObject.FindCom("TxtName").GetComponent<UILabel>();
        quality = gameObject.FindCom("NewEquip/GeZi").GetComponent<UISprite>();
        icon = gameObject.FindCom("NewEquip/icon");
        newItemPos = gameObject.FindCom("NewEquip").transform.localPosition;
        mates = gameObject.FindCom("MateGrid").gameObject.GetComponent<UIGrid>();
        costTxt = gameObject.FindCom("TxtCost").gameObject.GetComponent<UILabel>();
        branch = gameObject.FindCom("Branch").gameObject.GetComponent<UISprite>();

        effect = gameObject.FindCom("fx_hecheng_end");
        composeEffects.Add(gameObject.FindCom("fx_hecheng_1"));
        composeEffects.Add(gameObject.FindCom("fx_hecheng_2"));
        composeEffects.Add(gameObject.FindCom("fx_hecheng_3"));

        costType = gameObject.FindCom("Time").GetComponent<UILabel>();
    }

    public void SetData(int curId, List<int> needIds) {
        // Cancels any running compose animation before the data it reads is replaced.
        StopComposeEffect();

        cost = 0;
        needComposeIds = needIds;
        // A null list is stored as an empty list, so cost stays 0 and the later Count checks still
        // work.
        if (needComposeIds == null) {
            needComposeIds = new List<int>();
        }

        foreach (var id in needComposeIds) {
            var cfg = ItemCfgHelper.instance.GetComposeCfg(id);
            // Cost is the sum over all ids; for example, two compose configs costing 100 and 250
            // give 350.
            cost += cfg.cost;
        }
        // The label text is chosen by whether more than one compose id is present.
        costType.text = needComposeIds.Count > 1
            ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("889").Text
            : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("890").Text;

        ShowElements(curId);
    }

    private void UpdateCostLabel() {
        const string notEnoughColor = "[ff0000]";
        const string normalColor = "[e2b67a]";

        // Uses the red NGUI colour tag when the summed cost exceeds the main role's coin, e.g. a
        // cost of 350 against 300 coin; [-] closes the tag.
        var resultColor = cost > NSGameData.GameData.MainRole.Coin ? notEnoughColor : normalColor;
        costTxt.text = resultColor + cost + "[-]";
    }

    private void ShowElements(int showId) {
        BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(showId);
        var dict = ItemCfgHelper.instance.GetComposeMate(showId);

        mates.transform.DeleteAllChild();
        mateList.Clear();
        PartComposeItem mateItem;
        foreach (var pair in dict) {
            var mate = pair.Value;
            // Type 0 materials are expanded into one icon per unit, so a count of 3 gives three
            // icons of count 1. Other types get a single icon carrying the whole count.
            if (mate.type == 0) {
                for (int i = 0; i < mate.count; i++) {
                    mateItem = AddMateItem((int)mate.id, 1);
                    mateList.Add(mateItem);
                }
            }
            else {
                mateItem = AddMateItem((int)mate.id, (int)mate.count);
                mateList.Add(mateItem);
            }
        }
        mates.repositionNow = true;

        name.text = string.Format("{0}{1}[-]",
            BaseQualityInfo.Instance(itemCfg.quality, QualityInfoType.COMMON).GetColor(),
            itemCfg.name);

        GameUtil.LoadHeadIcon(icon, itemCfg.icon);
        quality.spriteName = SpriteUtil.GetGoodsQuality(itemCfg.quality);

        // The sprite name is built from the icon count; for example, 3 icons give ect_GuiJiHe_3.
        branch.spriteName = "ect_GuiJiHe_" + mateList.Count;
        branch.MakePixelPerfect();

        UpdateCostLabel();
    }

    private PartComposeItem AddMateItem(int id, int count) {
        var itemGo = mates.gameObject.AddChildToTarget(UIPoolManager.Instance.GetUIPrefab(PartComposeItem.MateIcon, ViewID.EquipCompose), false);
        PartComposeItem item = new PartComposeItem(itemGo);
        item.SetMateData(id, count);
        // id and count are captured per item, so a click shows info for that material before
        // forwarding to mateOnClick.
        item.OnClick = (PartComposeItem go) => {
            CopySweepItemInfo.UpdateData(id, count);
            if (mateOnClick != null) {
                mateOnClick.Invoke(go);
            }
        };
        return item;
    }

    private void ItemAction(int index) {
        mateList[index].ShowComposeEffect();

        // Only the last material schedules the central effect, 0.2 seconds later.
        if (index == mateList.Count - 1) {
            Invoke("ItemComposeAction", 0.2f);
        }
    }

    private void ItemComposeAction() {
        var count = mateList.Count;
        for (var i = 0; i < composeEffects.Count; i++) {
            // Only the effect at index count-1 is replayed, turned off then on to restart it; for
            // example, 2 materials use the second effect. The finish coroutine starts only in that
            // case.
            if (count == i + 1) {
                composeEffects[i].SetActive(false);
                composeEffects[i].SetActive(true);
                StartCoroutine(ItemComposeFinishAction(1));
            }
            else {
                composeEffects[i].SetActive(false);
            }
        }
    }

    IEnumerator ItemComposeFinishAction(float delay) {
        yield return new WaitForSeconds(delay);

        // The effect is turned off and then on so that it restarts.
        effect.SetActive(false);
        effect.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        // effectShowIndex counts finished steps, so ActionComplete receives a 1-based count.
        effectShowIndex += 1;
        ActionComplete(effectShowIndex);

        for (int i = 0; i < composeEffects.Count; i++) {
            composeEffects[i].SetActive(false);
            effect.SetActive(false);
        }
        // While ids remain, the next step starts and the finish callback is not reached.
        if (effectShowIndex < needComposeIds.Count) {
            StarAction();
            yield break;
        }

        // The finish callback is reached only after the last step.
        if (effectFinish != null) {
            DelegateExtension.DoOnceNull(effectFinish);
        }
    }

    private Action effectFinish;
    public void PlayAction(Action action) {
        effectFinish = action;
        // Starts from the first id; ShowElements inside StarAction replaces the grid that SetData
        // built.
        effectShowIndex = 0;
        StarAction();
    }

    private void StarAction() {
        if (needComposeIds.Count <= effectShowIndex) {
            return;
        }
        var showId = needComposeIds[effectShowIndex];
        ShowElements(showId);

        // The material effects fire 0.05 seconds after the grid is rebuilt, with one ItemAction
        // call per material.
        AsynUITask.Run(0.05f, () => {
            for (var i = 0; i < mateList.Count; i++) {
                ItemAction(i);
            }
        });
    }

    private void StopComposeEffect() {
        CancelInvoke();
        StopAllCoroutines();
    }

    private void OnDisable() {
        StopComposeEffect();
    }
}
