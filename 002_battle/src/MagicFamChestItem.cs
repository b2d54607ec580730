/*
 * Drives one chest panel. BindElement looks up this object's child widgets and hooks up its three
 * open buttons. updateShow runs each time new view data arrives: it switches between a
 * single-button layout and a sweep layout with one-open and open-many buttons, and fills in costs
 * and counts. When no chests remain, it greys out and disables every open button. The click
 * handlers read boxId, boxNum and OrdinaryCost at click time, so they use the values from the
 * latest updateShow. BindElement must run before updateShow, because every widget field is null
 * until then.
 */
using UnityEngine;

public class MagicFamChestItem : MonoBehaviour
{
    private Transform me;
    private Transform stateOne;
    private Transform stateTwo;
    bool more = false;
    int boxId, boxNum;

    UILabel stateOneCostlabel, stateTwoCostOneLabel, stateTwoCostMoreLabel, stateTwoLeftTimes, stateTwoOpenMoreLabel,stateOneBtnLabel;

    private int OrdinaryCost;

    UISprite stateOneBtnSprite;
    BoxCollider stateOneBtnCollider;

    GameObject loopObject;

    BoxCollider stateTwoOpenOneBox, stateTwoOpenMoreBox;

    UISprite stateTwoOpenOneBtnSprite, stateTwoOpenMoreBtnSprite;

    public void BindElement()
    {
        me = transform;
        stateOne = me.Find("State_one");
        stateTwo = me.Find("State_two");

        // This effect object is shown only while at least one chest remains.
        loopObject = me.Find("di/fx_baoxiang_loop").gameObject;

        stateOneBtnCollider = stateOne.Find("Btn_Open").GetComponent<BoxCollider>();
        stateOneBtnLabel = stateOne.Find("Btn_Open/Label").GetComponent<UILabel>();
        stateOneBtnSprite = stateOne.Find("Btn_Open/Sprite").GetComponent<UISprite>();
        stateOneCostlabel = stateOne.Find("Spend/number").GetComponent<UILabel>();

        stateTwoCostOneLabel = stateTwo.Find("Spend/number").GetComponent<UILabel>();
        stateTwoCostMoreLabel = stateTwo.Find("SpendMany/number").GetComponent<UILabel>();
        stateTwoLeftTimes = stateTwo.Find("Spare").GetComponent<UILabel>();
        stateTwoOpenMoreLabel = stateTwo.Find("Btn_OpenMany/Label").GetComponent<UILabel>();

        stateTwoOpenOneBox = stateTwo.Find("Btn_Open").GetComponent<BoxCollider>();
        stateTwoOpenMoreBox = stateTwo.Find("Btn_OpenMany").GetComponent<BoxCollider>();

        stateTwoOpenOneBtnSprite = stateTwo.Find("Btn_Open/Sprite").GetComponent<UISprite>();
        stateTwoOpenMoreBtnSprite = stateTwo.Find("Btn_OpenMany/Sprite").GetComponent<UISprite>();

        // Both single-open buttons send the same request. Only the open-many button also passes
        // the stored chest count.
        UIEventListener.Get(me.Find("State_one/Btn_Open").gameObject).onClick = (GameObject a) => { UIMagicFamChestLogic.OridinaryBoxOpenOne(boxId, OrdinaryCost); };
        UIEventListener.Get(me.Find("State_two/Btn_Open").gameObject).onClick = (GameObject a) => { UIMagicFamChestLogic.OridinaryBoxOpenOne(boxId, OrdinaryCost); };
        UIEventListener.Get(me.Find("State_two/Btn_OpenMany").gameObject).onClick = (GameObject a) => { UIMagicFamChestLogic.OridinaryBoxOpenMore(boxId, boxNum, OrdinaryCost); };
    }

    public void updateShow(UIMagicFamChestViewData data)
    {
        more = data.OpenTypeSweep;
        boxNum = data.OrdinaryNum;
        boxId = data.OrdinaryBoxId;

        OrdinaryCost = data.OrdinaryCost;

        // Sweep mode shows State_two and hides State_one, and the other mode does the reverse, so
        // only one layout is visible at a time.
        if (more)
        {
            stateOne.gameObject.SetActive(false);
            stateTwo.gameObject.SetActive(true);
            stateTwoOpenMoreLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1010").Text;
            stateTwoLeftTimes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1011").Text + boxNum;
            stateTwoCostOneLabel.text = OrdinaryCost.ToString();
            // The open-many cost is price times remaining chests, with zero chests treated as one.
            // For example, price 50 with 3 chests shows 150, and with 0 chests it shows 50.
            stateTwoCostMoreLabel.text = (OrdinaryCost * (boxNum == 0 ? 1 : boxNum)).ToString();
        }
        else
        {
            stateOne.gameObject.SetActive(true);
            stateTwo.gameObject.SetActive(false);
            stateOneCostlabel.text = OrdinaryCost.ToString();
        }

        // The enable state is applied to the buttons of both layouts whichever one is active, so
        // both layouts stay in step for whichever layout the next update shows.
        if (boxNum == 0)
        {
            loopObject.SetActive(false);
            // State_one's button text is config text 1012 at zero chests and 927 otherwise.
            // State_two's labels keep what the sweep branch set.
            stateOneBtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1012").Text;
            GameUtil.GraySprite(stateOneBtnSprite, true);
            stateOneBtnCollider.enabled = false;
            stateTwoOpenOneBox.enabled = false;
            stateTwoOpenMoreBox.enabled = false;

            GameUtil.GraySprite(stateTwoOpenOneBtnSprite, true);
            GameUtil.GraySprite(stateTwoOpenMoreBtnSprite, true);
        }
        else
        {
            loopObject.SetActive(true);
            stateOneBtnLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("927").Text;
            GameUtil.GraySprite(stateOneBtnSprite, false);
            stateOneBtnCollider.enabled = true;
            stateTwoOpenOneBox.enabled = true;
            stateTwoOpenMoreBox.enabled = true;

            GameUtil.GraySprite(stateTwoOpenOneBtnSprite, false);
            GameUtil.GraySprite(stateTwoOpenMoreBtnSprite, false);
        }
    }
}
