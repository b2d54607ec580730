/*
 * Declares the 0/1 codes used for toggle states, and the system settings popup that displays them.
 * On first bind the popup attaches a SettingClick with a callback to each of eight toggle objects,
 * then sets each toggle's state from LocalDataMgr using the account id plus the object's name,
 * defaulting to open. The push master switch gates the four push toggles, disabling them at init
 * and whenever the switch reports closed. Music and effect toggles switch SoundManager channels
 * directly, the Fx toggle writes its state back to local data, and the push sub-toggles only log a
 * config message.
 */
using GameFramework;
using UnityEngine;
/// <summary>
/// 游戏设置的状态
/// </summary>
public class ClickStatus
{
    /// <summary>
    /// 0 means off and 1 means on; getBtnStatus treats a missing key as CLICK_OPEN.
    /// </summary>
    public const int CLICK_CLOSE = 0;
    public const int CLICK_OPEN = 1;
}
public class FxStatus
{
    /// <summary>
    /// Fx quality codes that use the same 0/1 values as ClickStatus.
    /// </summary>
    public const int FX_LOW = 0;
    public const int FX_HIGH = 1;
}
public class UISystemSettingWin : UIBaseView
{
    private Transform tf;
    private GameObject goBtnClose;
    private GameObject m_SystemSetting;
    private GameObject m_PushSetting;
    private GameObject m_GameMusic;
    private GameObject m_GameEffect;
    private GameObject m_GameFx;
    private GameObject m_PushSwitch;
    private GameObject m_ShopRefresh;
    private GameObject m_AltarFree;
    private GameObject m_PowerFull;
    private GameObject m_SkillPoint;
    public UISystemSettingWin()
    {
    }

    public static UISystemSettingWin Show()
    {
        UIManager.Instance.ShowView<UISystemSettingWin>(ViewID.UISystemSettingWin);
        return uiManager.GetView(ViewID.UISystemSettingWin) as UISystemSettingWin;
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        initView();
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ShowMode = UIViewShowMode.ExtenalStandalone;
    }

    public void initView()
    {
        // Runs only once, because Init adds SettingClick components and a second run would attach
        // duplicates.
        if (tf == null)
        {
            // The root transform is used here, so every path below starts with "offset/".
            tf = transform;
            goBtnClose = tf.Find("offset/BtnClose").gameObject;
            m_SystemSetting = tf.Find("offset/SystemSetting").gameObject;
            m_PushSetting = tf.Find("offset/PushSetting").gameObject;
            m_GameMusic = m_SystemSetting.transform.Find("GameMusic").gameObject;
            m_GameEffect = m_SystemSetting.transform.Find("GameEffects").gameObject;
            m_GameFx = m_SystemSetting.transform.Find("GameFx").gameObject;
            m_PushSwitch = m_PushSetting.transform.Find("PushSwitch").gameObject;
            m_ShopRefresh = m_PushSetting.transform.Find("ShopRefresh").gameObject;
            m_AltarFree = m_PushSetting.transform.Find("AltarFree").gameObject;
            m_PowerFull = m_PushSetting.transform.Find("PowerFull").gameObject;
            m_SkillPoint = m_PushSetting.transform.Find("SkillPoint").gameObject;
            Init();
        }
    }
    /// <summary>
    /// 初始化游戏数据
    /// </summary>
    private void Init()
    {
        m_GameMusic.AddComponent<SettingClick>().SetCallBack(SwitchMusic);
        m_GameEffect.AddComponent<SettingClick>().SetCallBack(SwitchEffect);
        m_GameFx.AddComponent<SettingClick>().SetCallBack(SwitchGameFx);
        m_SkillPoint.AddComponent<SettingClick>().SetCallBack(PushSkillPoint);
        m_PushSwitch.AddComponent<SettingClick>().SetCallBack(SwitchPush);
        m_ShopRefresh.AddComponent<SettingClick>().SetCallBack(PushShopRefresh);
        m_AltarFree.AddComponent<SettingClick>().SetCallBack(PushAltarFree);
        m_PowerFull.AddComponent<SettingClick>().SetCallBack(PushPowerFull);
        SetStatus(m_GameFx);
        SetStatus(m_GameMusic);
        SetStatus(m_GameEffect);
        SetStatus(m_PushSwitch);
        SetStatus(m_SkillPoint);
        SetStatus(m_ShopRefresh);
        SetStatus(m_AltarFree);
        SetStatus(m_PowerFull);
        // When the master push switch is stored as closed, the four push toggles start disabled.
        if (getBtnStatus(m_PushSwitch) == ClickStatus.CLICK_CLOSE)
        {
            m_SkillPoint.GetComponent<SettingClick>().SetDisAble();
            m_ShopRefresh.GetComponent<SettingClick>().SetDisAble();
            m_AltarFree.GetComponent<SettingClick>().SetDisAble();
            m_PowerFull.GetComponent<SettingClick>().SetDisAble();
        }
        EventDelegate.Set(goBtnClose.GetComponent<UIButton>().onClick, Close);
    }
    /// <summary>
    /// 根据账户动作
    /// </summary>
    private int getBtnStatus(GameObject obj)
    {
        string account = NSGameData.GameData.AccountId;
        // The key is the account id joined directly to the object name; for example, account "A1"
        // and object "GameMusic" give "A1GameMusic". A missing key returns 1, which is open.
        int status = LocalDataMgr.GetInt(account + obj.name, ClickStatus.CLICK_OPEN);
        return status;
    }
    private void SetStatus(GameObject obj, bool isEnable = true)
    {
        obj.GetComponent<SettingClick>().SetClickStatus(getBtnStatus(obj));
    }
    private void PushPowerFull(GameObject Obj)
    {
        Debug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("411").Text);
    }
    private void PushAltarFree(GameObject Obj)
    {
        Debug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("411").Text);
    }
    private void PushShopRefresh(GameObject Obj)
    {
        Debug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("411").Text);
    }
    private void SwitchPush(GameObject Obj)
    {
        // Reads the state the toggle reports after the click: closed disables the four push
        // toggles, and anything else enables them again.
        if (Obj.GetComponent<SettingClick>().GetClickStatus() == ClickStatus.CLICK_CLOSE)
        {
            m_SkillPoint.GetComponent<SettingClick>().SetDisAble();
            m_ShopRefresh.GetComponent<SettingClick>().SetDisAble();
            m_AltarFree.GetComponent<SettingClick>().SetDisAble();
            m_PowerFull.GetComponent<SettingClick>().SetDisAble();
        }
        else
        {
            m_SkillPoint.GetComponent<SettingClick>().SetEnable();
            m_ShopRefresh.GetComponent<SettingClick>().SetEnable();
            m_AltarFree.GetComponent<SettingClick>().SetEnable();
            m_PowerFull.GetComponent<SettingClick>().SetEnable();
        }
    }
    private void PushSkillPoint(GameObject Obj)
    {
        Debug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("411").Text);
    }
    private void SwitchEffect(GameObject Obj)
    {
        // Open enables effect sounds in SoundManager; any other state disables them.
        if (Obj.GetComponent<SettingClick>().GetClickStatus() == ClickStatus.CLICK_OPEN)
        {
            SoundManager.Instance.EnableEffectSound();
        }
        else
        {
            SoundManager.Instance.DisableEffectSound();
        }
    }
    private void SwitchMusic(GameObject Obj)
    {
        // Same as SwitchEffect, but for background music.
        if (Obj.GetComponent<SettingClick>().GetClickStatus() == ClickStatus.CLICK_OPEN)
        {
            SoundManager.Instance.EnableBgSound();
        }
        else
        {
            SoundManager.Instance.DisableBgSound();
        }
    }
    private void SwitchGameFx(GameObject Obj)
    {
        // Stores the Fx status as a string such as "1", under the main role's user id joined to
        // m_GameFx's name.
        string account = NSGameData.GameData.MainRole.UserId;
        int status = Obj.GetComponent<SettingClick>().GetClickStatus();
        LocalDataMgr.instance.SetString(account + m_GameFx.name, status.ToString());
    }
    private void Close()
    {
        UIManager.Instance.CloseView(ID);
    }
}
