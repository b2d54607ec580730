/*
 * Rename popup. It binds the OK, random and close buttons once, filters typing through
 * GameUtil.AddCharSingleChinese, and checks the name on OK before sending a RENAME setting
 * request. The checks run in order: blank after trimming, longer than 12 by GameUtil.GetLength,
 * then gold below public data entry 12. The gold check opens a yes/no box, and choosing Yes opens
 * the VIP view. RandomName fills the input from StringUtils.RandomName using the main role's sex.
 */
using GameFramework;
using System;
using UnityEngine;
using LitJson;

public class UIRenameWin : UIBaseView
{
    private Transform tf;
    private GameObject goBtnRandom;
    private GameObject goBtnOK;
    private GameObject goBtnExit;
    private UIInput uiInput;
    /// <summary>
    /// The typing limit uses this field, but SendRename compares against a literal 12, so changing
    /// the limit means changing both.
    /// </summary>
    private int maxCharsOfName = 12;
    private JsonData illegalWordCfg;

    public UIRenameWin()
    {
    }

    public static UIRenameWin Show()
    {
        UIManager.Instance.ShowView<UIRenameWin>(ViewID.UIRenameWin);
        return uiManager.GetView(ViewID.UIRenameWin) as UIRenameWin;
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        ShowRename();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ShowMode = UIViewShowMode.ExtenalStandalone;
    }

    void ShowRename()
    {
        // The tf null check binds the widgets and click delegates only once.
        if (tf == null)
        {
            tf = transform.Find("offset");
            goBtnOK = tf.Find("BtnOK").gameObject;
            goBtnRandom = tf.Find("BtnRandom").gameObject;
            goBtnExit = tf.Find("BtnClose").gameObject;
            uiInput = tf.Find("Input").GetComponent<UIInput>();

            uiInput.onValidate = OnNameInputValidate;
            // An empty placeholder, so the input shows nothing until the player types.
            uiInput.defaultText = string.Empty;
            EventDelegate.Set(goBtnOK.GetComponent<UIButton>().onClick, SendRename);
            EventDelegate.Set(goBtnExit.GetComponent<UIButton>().onClick, closeView);
            EventDelegate.Set(goBtnRandom.GetComponent<UIButton>().onClick, RandomName);
        }
    }

    private char OnNameInputValidate(string text, int charIndex, char ch)
    {
        // Returning (char)0 makes UIInput reject the character when GameUtil.AddCharSingleChinese
        // reports it would break the 12-character limit.
        if (!GameUtil.AddCharSingleChinese(text, ch, maxCharsOfName))
        {
            ch = (char)0;
        }

        return ch;
    }

    private void SendRename()
    {
        //发送命名请求
        String name = uiInput.value;
        // Whitespace-only names fail here: the tip "409" is shown and the input is cleared.
        if (name.Trim().Length <= 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("409").Text);
            uiInput.value = string.Empty;
            return;
        }
        // The same tip-and-clear handling applies, with tip "410", when GameUtil.GetLength exceeds
        // 12.
        if (GameUtil.GetLength(name) > 12)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("410").Text);
            uiInput.value = string.Empty;
            return;
        }
        // Not enough gold sends no request and opens a yes/no box, whose answer goes to ShowVip.
        if (NSGameData.GameData.MainRole.Gold < PublicDataCfgHelper.instance.GetPublicDataValueById(12))
        {
            UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("40").Text, null, eMsgBoxType.MB_YESNO, ShowVip, null);
            return;
        }
        NetMsg_Setting.SendMsgSettingRequest(PlayerSetting.eSettingRequestType.RENAME, name);
    }

    private JsonData LoadConfig(string strPath)
    {
        // Loads the asset at strPath as text and parses it with LitJson; a missing asset is logged
        // with its path.
        TextAsset text = AssetManager.Instance.LoadRes(strPath, (typeof(TextAsset))) as TextAsset;
        if (text == null)
        {
            Debug.LogError(strPath + " LoadConfig failed");
        }
        return JsonMapper.ToObject(text.text);
    }

    void ShowVip(eMsgBoxType type)
    {
        // Only the Yes answer opens the VIP charge view; any other answer does nothing.
        if (type == eMsgBoxType.MB_YES)
        {
            VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
        }
    }

    public void closeView()
    {
        UIManager.Instance.CloseView(ID);
    }

    private void RandomName()
    {
        tagPlayerData playerData = NSGameData.GameData.MainRole;
        // The random name depends on the main role's sex and replaces whatever the input holds.
        String nameStr = StringUtils.RandomName(playerData.Sex);
        uiInput.value = nameStr;
    }
}
