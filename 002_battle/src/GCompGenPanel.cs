/*
 * Binds the competition panel's buttons, time label and the enter button's glow effect by
 * hierarchy path, then toggles them as one group. Init must run before ShowOrHide, because
 * ShowOrHide uses the fields that Init fills. ShowOrHide asks GCompMainLogic whether the prepare
 * scene can be entered, greys the enter button to match, and then shows or hides five of the
 * buttons together.
 */
using UnityEngine;



public class GCompGenPanel : MonoBehaviour
{
    public UIButton btnClose;
    public UIButton btnToPreScene;
    public UIButton btnReward;
    public UIButton btnGuess;
    public UIButton btnRank;
    public UIButton btnRule;
    public UILabel labelTime;
    GameObject fxBtn;

    public void Init()
    {
        btnClose = this.gameObject.FindCom("BtnClose").GetComponent<UIButton>();
        btnToPreScene = this.gameObject.FindCom("BtnToPreScene").GetComponent<UIButton>();
        btnReward = this.gameObject.FindCom("Bottem/BtnReward").GetComponent<UIButton>();
        btnGuess = this.gameObject.FindCom("Bottem/BtnGC").GetComponent<UIButton>();
        btnRank = this.gameObject.FindCom("Bottem/BtnRank").GetComponent<UIButton>();
        btnRule = this.gameObject.FindCom("Bottem/BtnRule").GetComponent<UIButton>();
        labelTime = this.gameObject.FindCom("Time").GetComponent<UILabel>();
        // The glow is a child of the enter button, so hiding the button also hides the glow,
        // whatever state fxBtn itself is in.
        fxBtn = this.gameObject.FindCom("BtnToPreScene/fx_ui_anniu_huang");       
    }

    public void ShowOrHide(bool show)
    {
        // The reason text is only needed by the out parameter and is not shown here.
        string tips = string.Empty;
        // cannotEnter is true when entry is not allowed. In that case the button is greyed and
        // its collider disabled, and the glow effect is hidden.
        var cannotEnter = !GCompMainLogic.Instance.IfCanGoIntoPrepareScene(out tips);
        GCompUtil.GrayAndDisableBoxCollider(btnToPreScene, cannotEnter, true);
        fxBtn.SetActive(!cannotEnter);
        // The grey state is set even when show is false, so it is already current the next time
        // the panel is shown.
        btnToPreScene.gameObject.SetActive(show);
        btnReward.gameObject.SetActive(show);
        btnGuess.gameObject.SetActive(show);
        btnRank.gameObject.SetActive(show);
        btnRule.gameObject.SetActive(show);
    }
} 
