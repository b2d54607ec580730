/*
 * Shows a seven-slot daily gift window built from the DailyGifCfg entries and the ids in
 * UIDailyGifLogic.cData.getCount. OnBindViewElements clones one template row into seven
 * DailyGiftItem rows. showInfo then reorders the configs, gives one to each row and shows how many
 * shown rows have an id in getCount. Each row lists its rewards from the config's goods string and
 * grays its button unless cData.count has reached the config id. A click stores the id in
 * RewardIndex and sends the request.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using System.Linq;

public class UIDailyGif:UIBaseView
{
    const float POS_Y = 108f;
    const int NUM = 7;
    GameObject closeBtn;

    UILabel tipLabel;

    List<DailyGiftItem> items = new List<DailyGiftItem>();

    List<CONFIG_mainmsg.DailyGifCfg> dailyGifs = new List<CONFIG_mainmsg.DailyGifCfg>();
    List<Vector3> itemV3 = new List<Vector3>();

    public static UIDailyGif Show()
    {
        return ((ViewManager)UIManager.Instance).ShowView<UIDailyGif>(ViewID.UIDailyGif, (ViewData)null, (UIActiveEvent)null);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        closeBtn = transform.FindChild("closeBt").gameObject;
        tipLabel = transform.FindChild("Right_Tips").GetComponent<UILabel>();

        GameObject item = transform.FindChild("Scroll View/item").gameObject;
        GameObject panel = transform.FindChild("Scroll View/Grid").gameObject; 
		for (int i = 0; i < NUM; i++)
        {
			DailyGiftItem gift = GameObject.Instantiate(item).AddComponent<DailyGiftItem>();
			UIUtility.AddChildToTarget(panel, gift.gameObject, false, ViewID.Invaild);
			// Row i sits at y = 108 * i, so the seven rows are placed at 0, 108, up to 648.
			gift.transform.localPosition = new Vector3(0, POS_Y * i, 0);
			gift.gameObject.SetActive(true);
            items.Add(gift);
        }

        closeBtn.SetOnClick(UIDailyGifLogic.closeView);
    }

    public void showInfo()
    {
        // sortIndex must run first, because it refills dailyGifs, which both the leading slots and
        // getGifCfgById read.
        sortIndex();
        List<int> list = UIDailyGifLogic.cData.getCount;
        // Sorts cData.getCount in place, so the shared list stays in ascending order afterward.
        list.Sort();
        int days = 0;

        for (int i = 0; i < NUM; i++)
        {
            // The last list.Count slots show the configs for the ids in getCount in ascending
            // order, and the slots before them take dailyGifs from the start. Example: getCount
            // [5, 2] sorts to [2, 5] and num is 5. Slots 0 to 4 use dailyGifs[0] to dailyGifs[4],
            // slot 5 the config with id 2, and slot 6 the one with id 5.
            int num = NUM - list.Count;
            CONFIG_mainmsg.DailyGifCfg cfg;
            if (i < num)
            {
                cfg = dailyGifs[i];
            }
            else
            {
                cfg = getGifCfgById(list[i - num]);
            }

            DailyGiftItem item = items[i];
            // A slot whose config is not found is skipped and keeps what it last showed.
            if (item && cfg != null)
            {
                item.UpdateItem(cfg, list);
			}

            if (cfg != null && list.Contains(cfg.id))
            {
                days++;
            }
        }
        // The label shows how many slots hold a config whose id is in getCount.
        tipLabel.text = string.Empty + days;
    }

    private void sortIndex()
    {
        dailyGifs.Clear();
        List<CONFIG_mainmsg.DailyGifCfg> temp = new List<CONFIG_mainmsg.DailyGifCfg>();

        List<int> days = UIDailyGifLogic.cData.getCount;

        dailyGifs.AddRange(CONFIG_mainmsg.DailyGifCfg.Values());

        int count = dailyGifs.Count;
        // Whenever position i holds an id from getCount, it is swapped with j, which moves such
        // entries toward the back. Example: ids [1, 2, 3] with 1 in getCount become [2, 3, 1].
        for (int i = 0; i < count; i++)
        {
            for (int j = i + 1; j < count; j++)
            {
                if (days.Contains(dailyGifs[i].id))
                {
                    CONFIG_mainmsg.DailyGifCfg cd = dailyGifs[i];
                    dailyGifs[i] = dailyGifs[j];
                    dailyGifs[j] = cd;
                }
            }
        }
    }

    private CONFIG_mainmsg.DailyGifCfg getGifCfgById(int id)
    {
        for (int i = 0, count = dailyGifs.Count; i < count; i++)
        {
            if (dailyGifs[i] != null && dailyGifs[i].id == id)
            {
                return dailyGifs[i];
            }
        }
        // Returns null when no config has that id; showInfo then skips the slot.
        return null;
    }
}

class DailyGiftItem : MonoBehaviour
{
    private UILabel labelDay;  //几天
    private UIGrid grid;
    GameObject rewardBtn;   //领取按钮
    private GameObject tipGo; //提示标志
    private BoxCollider boxCollider;

    private Transform parenTransform;

    private GameObject effectTran;
    private GameObject defaultBg; //默认背景
    private GameObject canReceiveBg; //可领取背景背景

    private CONFIG_mainmsg.DailyGifCfg dailyGifCfg;

    void Awake()
    {
        labelDay = transform.FindChild("Label").GetComponent<UILabel>();
        grid = transform.FindChild("Grid").GetComponent<UIGrid>();
        rewardBtn = transform.FindChild("btn_get/Background").gameObject;
        effectTran = rewardBtn.FindCom("fx_ui_anniu_huang");
        tipGo = transform.FindChild("btn_get/Background1").gameObject;
        boxCollider = gameObject.FindThenScript<BoxCollider>("btn_get");
        rewardBtn.SetOnClick(rewardBtnClick);

        defaultBg = transform.FindChild("bg").gameObject;

        canReceiveBg = transform.FindChild("CanReceive").gameObject;

        parenTransform = transform.FindChild("Grid");
    }

    /// <summary>
    /// Icons go back to the common pool whenever the row is disabled, so a re-enabled row stays
    /// empty until UpdateItem rebuilds it.
    /// </summary>
    void OnDisable()
    {
        resetGoodItem();
    }

    /// <summary>
    /// true takes an empty placeholder icon and false a normal item icon. Both are parented to the
    /// Grid child, named goodItem, set to show tips on press and scaled to 0.75.
    /// </summary>
    PartItemIcon createIcon(bool blnDefault)
    {
        PartItemIcon item;
        if (blnDefault)
        {
            item = PartItemIcon.GetEmptyItem(parenTransform, true);
        }
        else
        {
            item = PartItemIcon.GetItemIcon(parenTransform, true, true);
        }

        item.name = "goodItem";
        item.bPressShowTip = true;
        item.transform.localScale = new Vector3(0.75f, 0.75f, 1);
        return item;
    }

    private void rewardBtnClick(GameObject go)
    {
        if (dailyGifCfg == null) return;
        // A config id above cData.count is ignored: with count 3, ids 1 to 3 send a request and id
        // 4 does not. The id is stored in RewardIndex before getGif is called.
        if (dailyGifCfg.id > UIDailyGifLogic.cData.count) return;
        UIDailyGifLogic.RewardIndex = dailyGifCfg.id; 
        NetMsg_DailyGif.getGif(dailyGifCfg.id);
    }

    private void parseReward(CONFIG_mainmsg.DailyGifCfg cfg)
    {
        // goods holds entries separated by | and each entry holds a goods id and an amount
        // separated by _, so "1001_5|1002_1" yields icons for (1001, 5) and (1002, 1). An entry
        // whose parts do not parse as integers still gets an icon, but no data is set on it.
        string[] caps = cfg.goods.Split('|');
        int num = caps.Count();
        for (int m = 0; m < num; m++)
        {
            PartItemIcon pItem = createIcon(false);
            string[] item = caps[m].Split('_');
            int goodsID, goodsNum;
            if (int.TryParse(item[0], out goodsID) && int.TryParse(item[1], out goodsNum))
            {
                pItem.SetData(goodsID, goodsNum, false);
            }
        }

        parenTransform.GetComponent<UIGrid>().repositionNow = true;
    }

    void resetGoodItem()
    {
        GameUtil.DeleteAllChildrenToCommonPool(parenTransform);
    }

    public void UpdateItem(CONFIG_mainmsg.DailyGifCfg cfg, List<int> days)
    {
        this.dailyGifCfg = cfg;
        // Old icons go back to the pool before new ones are built, so repeated updates do not
        // accumulate icons.
        resetGoodItem();
        parseReward(cfg);

        labelDay.text = cfg.title;

        // An id found in days shows the tip object and hides the reward button and the default
        // background.
        bool tip = days.Contains(cfg.id);

        tipGo.SetActive(tip);
        rewardBtn.SetActive(!tip);

        defaultBg.SetActive(!tip);


        // The button's gray state, the receivable background and the effect depend only on
        // cData.count reaching the id, not on days. Example: with count 3, ids 1 to 3 are in color
        // and id 5 is grayed.
        if (UIDailyGifLogic.cData.count >= cfg.id)
        {
            GameUtil.GraySprite(rewardBtn, false);
            canReceiveBg.SetActive(true);
            effectTran.SetVisible(true);
        }
        else
        {
            GameUtil.GraySprite(rewardBtn, true);
            canReceiveBg.SetActive(false);
            effectTran.SetVisible(false);
        }
    }
}
