/*
 * Drives the senior chest panel in the same way MagicFamChestItem drives the ordinary one, but it
 * reads SeniorNum, SeniorBoxId and SeniorCost and calls the senior open methods of
 * UIMagicFamChestLogic. BindElement finds the widgets and wires the buttons. updateShow then shows
 * either the single-button layout or the sweep layout and fills in the costs. When the senior
 * count reaches zero, updateShow greys and disables all open buttons. The click handlers read the
 * fields at click time, so they use the data from the latest updateShow. BindElement must be
 * called first, because the widget fields are null until it runs.
 */
using UnityEngine;

public class MagicFamSeniorChestItem : MonoBehaviour
{
    private Transform me;
    private Transform stateOne;
    private Transform stateTwo;
    bool ordinary, more = false;
    int boxId, boxNum;

    UILabel stateOneCostlabel, stateTwoCostOneLabel, stateTwoCostMoreLabel, stateTwoLeftTimes, stateTwoOpenMoreLabel,stateOneBtnLabel;

    private int SeniorCost;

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

        // This looping effect is visible only while senior chests remain.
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

        // The two single-open buttons send identical requests, while the open-many button also
        // sends the current senior count.
        UIEventListener.Get(me.Find("State_one/Btn_Open").gameObject).onClick = (GameObject a) => { UIMagicFamChestLogic.SeniorBoxOpenOne(boxId, SeniorCost); };
        UIEventListener.Get(me.Find("State_two/Btn_Open").gameObject).onClick = (GameObject a) => { UIMagicFamChestLogic.SeniorBoxOpenOne(boxId, SeniorCost); };
        UIEventListener.Get(me.Find("State_two/Btn_OpenMany").gameObject).onClick = (GameObject a) => { UIMagicFamChestLogic.SeniorBoxOpenMore(boxId, boxNum, SeniorCost); };
    }

    public void updateShow(UIMagicFamChestViewData data)
    {
        more = data.OpenTypeSweep;
        boxNum = data.SeniorNum;
        boxId = data.SeniorBoxId;

        SeniorCost = data.SeniorCost;

        // Only one layout is active at a time: State_two in sweep mode, State_one otherwise.
        if (more)
        {
            stateOne.gameObject.SetActive(false);
            stateTwo.gameObject.SetActive(true);
            stateTwoOpenMoreLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1010").Text;
            stateTwoLeftTimes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1011").Text + boxNum;
            stateTwoCostOneLabel.text = SeniorCost.ToString();
            // Shows the total for opening all remaining chests, counting zero as one. For example,
            // price 120 with 4 chests gives 480, and with 0 chests it gives 120.
            stateTwoCostMoreLabel.text = (SeniorCost * (boxNum == 0 ? 1 : boxNum)).ToString();
        }
        else
        {
            stateOne.gameObject.SetActive(true);
            stateTwo.gameObject.SetActive(false);
            stateOneCostlabel.text = SeniorCost.ToString();
        }

        // Colliders and greying are set for both layouts regardless of mode, so the next mode
        // switch through updateShow finds them already matching the count.
        if (boxNum == 0)
        {
            loopObject.SetActive(false);
            // The State_one button text switches between config text 1012 when empty and 927 when
            // chests remain.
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
