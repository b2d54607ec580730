/*
 * Fills one donation card from an IDonateInfo: background and title art, unlock text, the cost
 * line, a list of rewards and the lock state. Awake finds the child widgets, hides the card and
 * wires the donate button. UpdateItem shows the card and stores the info that the click handler
 * reads. OnDonateBtnClick supplies the callback that receives the donate ID.
 */
using UnityEngine;
using FP;
using GameFramework;
using Privilege;

public class GroupDonateItemScript : MonoBehaviour, IDonateItemScript
{
    GameObject bgGO;
    GameObject titleGO;
    GameObject lockGO;
    UILabel unlockLabel;
    UIButton donateBtn;
    UIGrid grid;
    GameObject labelTemp;

    UILabel needDonateLabel;

    void Awake()
    {
        GameObject parentGO = this.gameObject;
        parentGO.SetVisible(false);

        bgGO = parentGO.FindCom("BG");
        titleGO = parentGO.FindCom("title");
        lockGO = parentGO.FindCom("Suo");
        unlockLabel = lockGO.FindThenScript<UILabel>("Label");
        donateBtn = parentGO.FindThenScript<UIButton>("JiaRu");
        grid = parentGO.FindThenScript<UIGrid>("rewardGO");
        // labelTemp is the template for reward lines and is hidden, so only the copies made by the
        // grid appear.
        labelTemp = parentGO.FindCom("Label2");

        needDonateLabel = parentGO.FindThenScript<UILabel>("Label1");

        if (labelTemp != null)
        {
            labelTemp.SetVisible(false);
        }
        // A click does nothing until both a callback and an info are set; a locked entry shows its
        // unlock tip instead of donating.
        UIUtility.BindClickCallback(parentGO, "JiaRu", () =>
        {
            if (donateBtnEvt != null && _info != null)
            {
                if (_info.IsEnable)
                {
                    donateBtnEvt(_info.DonateID);
                }
                else
                {
                    UIMsgTips.Show(_info.donateCfg.UnlockTip);
                }
            }
        });
    }

    IDonateInfo _info;


    public void UpdateItem(IDonateInfo info)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetVisible(true);
        }

        GroupDonateCfg cfg = info.donateCfg;
        if (info != null)
        {
            _info = info;
            bgGO.GetComponent<UITexture>().LoadTexture(cfg.BgIcon, "bg_BangPai_01");
            GameUtil.LoadPic(titleGO, cfg.TitleIcon);
            unlockLabel.text = cfg.UnlockLabel;
            string donateItemStr = string.Empty;
            // Item types below 20 take their name from the Consume_item_ string keys, while higher
            // types are looked up in the item config; an unknown item leaves the cost line empty.
            if (info.donateCfg.DonateItemType < 20)
            {
                string str = ChineseCfgHelper.instance.GetString(string.Format("Consume_item_{0}", cfg.DonateItemType));
                donateItemStr = str + cfg.DonateVal;
            }
            else
            {
                var itemCfg = ItemCfgHelper.instance.GetConfig(info.donateCfg.DonateItemType);
                if (itemCfg != null)
                {
                    donateItemStr = itemCfg.name + cfg.DonateVal + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("463").Text;
                }
            }
            needDonateLabel.text = donateItemStr;

            // One label is used per income tuple: null tuples or amounts of zero or less hide
            // their label, and the rest show the income type's name followed by the amount.
            grid.UpdateContainer(info.IncomeTuple, info.IncomeTuple.Length, labelTemp, (Tuple<DonateIncomeType, int> tuple, UILabel label) =>
            {
                if (!label)
                {
                    return;
                }

                if (tuple == null || tuple.p2 <= 0)
                {
                    label.gameObject.SetActive(false);
                    return;
                }
                label.gameObject.SetActive(true);
                string str = ChineseCfgHelper.instance.GetString(string.Format("DonateIncomeType_{0}", (int)tuple.p1));
                label.text = str + tuple.p2;
            });
        }

        // The lock icon and the grayed button both follow IsEnable.
        lockGO.SetVisible(!info.IsEnable);
        GameUtil.GrayBtn(donateBtn, !info.IsEnable);
    }


    System.Action<int> donateBtnEvt;
    public System.Action<int> OnDonateBtnClick { set { donateBtnEvt = value; } }
}
