/*
 * Shows the random-boss fight end panel. Binding hides the buttons, the result sprite and the Win
 * panel. UpdateView then picks the result sprite, reveals them and fills the hurt labels, blood
 * slider and reward list. Button and show callbacks come from the caller through the Set methods
 * before the view shows.
 */
using System.Collections.Generic;
using UnityEngine;

public class RBFightEndView : GameFramework.UIBaseView
{
    private System.Action<RBFightEndView> onShowViewEvent;//显示界面前

    GameObject nextBtn;

    GameObject hurtBtn;

    UISprite fightResult;

    UILabel totalHurt;
    UILabel currentHurt;

    UITable table;
    GameObject m_table;

    private GameObject me;
    private GameObject bgSp;
    UISlider bloodSlider;
    public static void show(System.Action<RBFightEndView> viewEvent)
    {
        // The callback is invoked both from the show completion and directly with the returned
        // view, so it may run twice. The second time its argument may be null.
        var view = GameFramework.UIManager.Instance.ShowView<RBFightEndView>(ViewID.RBFightEndView, (baseView) =>
        {
            viewEvent(baseView as RBFightEndView);
        });

        viewEvent(view);
    }

    public void SetShowViewEvent(System.Action<RBFightEndView> action)
    {
        onShowViewEvent = action;
    }

    public void SetNextEvent(System.Action action)
    {
        // Assigning onClick replaces any earlier handler, so calling this again leaves only the
        // newest action.
        UIEventListener.Get(nextBtn).onClick = (go) => { action(); };
    }

    public void SetHurtEvent(System.Action action)
    {
        UIEventListener.Get(hurtBtn).onClick = (go) => { action(); };
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        bgSp = gameObject.FindCom("Sprite");
        me = gameObject.FindCom("Win");
        nextBtn = me.FindCom("ToIndex");
        nextBtn.SetActive(false);
        hurtBtn = me.FindCom("hurtValuButton");
        hurtBtn.SetActive(false);

        fightResult = gameObject.FindThenScript<UISprite>("effect/ZhuangShi01/bg_star1/shengli");
        fightResult.gameObject.SetActive(false);


        totalHurt = me.FindThenScript<UILabel>("Harm/Harm");
        currentHurt = me.FindThenScript<UILabel>("Harm2/Harm");
        m_table = me.FindCom("ScrollView/ItemList");
        table = m_table.GetComponent<UITable>();

        bloodSlider = me.FindThenScript<UISlider>("Harm/Progress Bar");

        // The Win panel stays hidden until DelayShowWin, so no stale figures show before data
        // arrives.
        me.SetActive(false);
    }
    /// <summary>
    /// 视图显示
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }



    private const string ItemPath = "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
    public void UpdateView(RBFightEndViewData data)
    {
        // Zero or negative remaining blood means the boss was finished, which selects the last-hit
        // sprite instead of the fight-over sprite.
        if (data.RemainBlood <= 0)
        {
            fightResult.spriteName = "ZT_ZuiHouYiJi";
        }
        else
        {
            fightResult.spriteName = "ZT_ZhanDouJieShu";
        }
        SetFightResultDes();

        DelayShowWin(data);
    }

    private void SetFightResultDes()
    {
        fightResult.gameObject.SetActive(true);
    }

    private void DelayShowWin(RBFightEndViewData data)
    {
        me.SetActive(true);
        nextBtn.SetActive(true);
        hurtBtn.SetActive(true);
        totalHurt.text = string.Format("{0}/{1}", data.RemainBlood, data.TotalBlood);
        // The slider shows the remaining share, e.g. 3000 of 10000 gives 0.3 and the label
        // "3000/10000".
        bloodSlider.value = (float)data.RemainBlood / (float)data.TotalBlood;
        currentHurt.text = data.CurrentHurt.ToString();
        ShowRewards(data.RewardItems);
    }

    void ShowRewards(List<TagItemInfo> datas)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            // Slots are reused by their indexed name. A slot is taken from the UI pool and
            // parented to the table only when it is missing, so repeated updates don't pile up
            // children.
            var go = GameObjectExtension.FindCom(m_table, "Part_RewardItem_" + i);
            if (null == go)
            {
                go = GameFramework.UIPoolManager.Instance.GetUIPrefab(ItemPath, ViewID.UI_MainViewNew);
                GameFramework.UIUtility.AddChildToTarget(m_table, go, false);
            }

            go.transform.localScale = Vector3.one * 0.8f;
            go.name = "Part_RewardItem_" + i;
            go.SetActive(true);

            var item = go.GetComponent<PartRewardItem>();
            if (null == item)
            {
                item = go.AddComponent<PartRewardItem>();
            }

            item.SetData(datas[i].itemID, datas[i].itemNum, false, true, false, true);
        }

        // Hides leftover slots from the reward count up to the child count, e.g. 5 children and 3
        // rewards hide slots 3 and 4.
        for (int i = m_table.transform.childCount, j = datas.Count; j < i; j++)
        {
            var obj = GameObjectExtension.FindCom(m_table, "Part_RewardItem_" + j);
            if (null != obj)
            {
                obj.SetActive(false);
            }
        }

        // Repositioning is requested after the slots are toggled, so the table lays out only the
        // active items.
        table.repositionNow = true;
    }
}
