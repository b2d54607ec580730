/*
 * Runs the character-creation screen. The player picks the male or female model, or one is picked
 * at random after half a second. Each pick swaps the introduction text, asks the server for a
 * suggested name, and drives show/reset animations on the two 3D models and on the camera.
 * FemaleState, MaleState and CameraState record which animator bool was last set, so a transition
 * starts only from matching states. Delayed effects, animation finishes and voices are scheduled
 * with AsynUITask.Run. The action it returns is kept in an actionCancel field, reset to null by
 * the task's end callback, and invoked through DoOnceNull when the other model takes over or the
 * view is destroyed.
 */
using System;
using System.Text;
using UnityEngine;
using GameFramework;
using CONFIG_Sound;
using CONFIG_role;
using MultiTasks;
using battle;

public class CreateRoleView : UIBaseView
{
    /// <summary>
    /// Length limit handed to GameUtil.AddCharSingleChinese for every character typed into the name
    /// input.
    /// </summary>
    private int maxchar = 24;

    /// <summary>
    /// Animator bool parameter names for both models; the same strings are stored in FemaleState
    /// and MaleState to remember which bool is currently true.
    /// </summary>
    private const string CreateRoleViewAnimationState_stay = "stay";
    private const string CreateRoleViewAnimationState_play = "play";
    private const string CreateRoleViewAnimationState_stay02 = "stay02";
    private const string CreateRoleViewAnimationState_reset = "reset";
    private const string CreateRoleViewAnimationState_show = "show";

    /// <summary>
    /// Camera animator bool names; CameraState starts at Back and only moves to SelectMale or
    /// SelectFemale.
    /// </summary>
    private const string CameraAnimationState_SelectMale = "SelectMale";
    private const string CameraAnimationState_SelectFemale = "SelectFemale";
    private const string CameraAnimationState_Back = "Back";

    /// <summary>
    /// The handlers ShowFinish, ResetFinish, CameraShakeFx, RadioBlurFx, GirlPlayStay2 and
    /// GirlEndStay2 take one of these as their first argument but none of them reads it.
    /// </summary>
    public enum CreateRoleViewEvents
    {
        ShowFinish, ResetFinish, CameraShakeFx, RadioBlurFx, GirlPlayStay2, GirlEndStay2,
    }

    /// <summary>
    /// Set by Show and read by the static CreateBtnEnable setter, so static callbacks such as
    /// NotifyProcessCreateRole can reach the open view.
    /// </summary>
    private static CreateRoleView view;

    /// <summary>
    /// Stays None until the first pick; the click handlers return early when the already selected
    /// sex is chosen again, so ChangeSex never runs twice for the same sex in a row.
    /// </summary>
    private eSex sex = eSex.None;

    private UILabel introduceTxt;
    private UIButton FemaleBtn;
    private UIButton MaleBtn;
    private UIButton randomNickBtn;
    private UIButton createBtn;
    private UIInput input;
    private Transform LeftContent;
    private Transform Introduce1;
    private Transform Introduce2;

    private Camera MainCamera;

    private Animator femaleAnimator;
    private Animator maleAnimator;
    private Animator cameraAnimator;

    private TweenCharactorAlpha maleTweenAlpha;
    private TweenCharactorAlpha femaleTweenAlpha;

    private float timeCal;
    private static Action edl;
    private static Action edm;

    private Transform fxWater;
    private Transform fxGirlStay2;
    private Transform fx_girl_show;

    /// <summary>
    /// These only change together with the matching animator bools. ChangeSex, ShowFinish and
    /// ResetFinish test them before flipping bools, so a delayed callback that arrives after
    /// another transition does nothing.
    /// </summary>
    private string FemaleState = CreateRoleViewAnimationState_stay;
    private string MaleState = CreateRoleViewAnimationState_stay;
    private string CameraState = CameraAnimationState_Back;

    private Transform DaylightWater;

    /// <summary>
    /// Seconds OnUpdate waits before RandowSelect picks a sex; haveRandomSelect stops the timer
    /// after that one pick.
    /// </summary>
    private float timeRandom = 0.5f;
    /// <summary>
    /// False until ChangeSex runs once; it triggers the one-time unlock of the create button and
    /// chooses whether a model fades out or fades in.
    /// </summary>
    private bool haveSelect;

    private CameraShakeHandler cameraShakeHandler;
    private RadioBlurHandler radioBlurHandler;
    /// <summary>
    /// Gates both the delayed creation of radioBlurHandler and every PlayFxBlur call, so setting it
    /// false skips blur entirely.
    /// </summary>
    private bool doFxBlur = true;

    private float timeRandomCal;
    private bool haveRandomSelect;

    private CreateRoleViewRoleControl roleMale;
    private CreateRoleViewRoleControl roleFemale;

    /// <summary>
    /// Cancel handles returned by AsynUITask.Run; each is nulled by its task's end callback, so a
    /// non-null value means that step is still pending.
    /// </summary>
    private Action actionCancelWomanRadioBlur;
    private Action actionCancelWomanCameraShake;
    private Action actionCancelWomanShowFinish;

    private Action actionCancelManRadioBlur;
    private Action actionCancelManShowFinish;
    private Action actionCancelManCameraShake;

    private Action actionCancelWomanResetFinish;
    private Action actionCancelManResetFinish;

    private Action actionCancelWomanPlaySound;
    private Action actionCancelManPlaySound;
    /// <summary>
    /// Shows the view through uiManager, then caches the instance in the static field used by
    /// CreateBtnEnable.
    /// </summary>
    public static CreateRoleView Show()
    {
        uiManager.ShowView<CreateRoleView>(ViewID.CreateRole);
        view = (uiManager.GetView(ViewID.CreateRole)) as CreateRoleView;
        return view;
    }
    /// <summary>
    /// Accumulates frame time until it passes timeRandom (0.5 s), then RandowSelect sets
    /// haveRandomSelect, which stops the accumulation for good.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (!haveRandomSelect)
        {
            timeRandomCal += Time.deltaTime;
            if (timeRandomCal > timeRandom)
            {
                RandowSelect();
            }
        }
    }

    /// <summary>
    /// Init UIView value in this method,like ViewName,ShowMode
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ShowMode = UIViewShowMode.DoNothing;
        Mix3DUIMode = true;
    }
    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        // Paths are relative to this view's transform and must match the prefab hierarchy, or Find
        // returns null and GetComponent throws.
        introduceTxt = ((UILabel)transform.Find("offset/Left/LeftContent/IntroduceLabel").GetComponent<UILabel>());
        randomNickBtn = ((UIButton)transform.Find("offset/Btm/RandomNickBtn").GetComponent<UIButton>());
        FemaleBtn = ((UIButton)transform.Find("offset/Right/FemaleBtn").GetComponent<UIButton>());
        MaleBtn = ((UIButton)transform.Find("offset/Right/MaleBtn").GetComponent<UIButton>());
        createBtn = ((UIButton)transform.Find("offset/Right/CreateBtn").GetComponent<UIButton>());
        input = ((UIInput)transform.Find("offset/Btm/Input").GetComponent<UIInput>());
        LeftContent = transform.Find("offset/Left/LeftContent");
        Introduce1 = transform.Find("offset/Left/LeftContent/Introduce1");
        Introduce2 = transform.Find("offset/Left/LeftContent/Introduce2");

        // Every typed character goes through OnNameValidate; the label and value are cleared so
        // the field starts empty until a suggested name arrives.
        input.onValidate = OnNameValidate;
        input.gameObject.FindThenScript<UILabel>("Label").text = string.Empty;
        input.value = string.Empty;
    }

    private void ChangeToTransparentShader(eSex sex)
    {
    }

    private void ChangeToOriginShader(GameObject model)
    {
    }

    protected override GameObject Init3DBackGround()
    {
        // Looks up the scene object by name, so the creation scene must already be loaded. Grabs
        // both role controls, the camera, their animators and the effect transforms. The returned
        // object becomes the 3D background.
        Transform buildings = GameObject.Find("ScenesBuilding").transform;
        roleFemale = buildings.Find("Nvzhu").transform.FindChild("901001").GetComponent<CreateRoleViewRoleControl>();
        roleMale = buildings.Find("Nanzhu").transform.FindChild("900001").GetComponent<CreateRoleViewRoleControl>();
        MainCamera = buildings.Find("MainCamera/MainCamera").GetComponent<Camera>();
        femaleAnimator = roleFemale.GetComponent<Animator>();
        maleAnimator = roleMale.GetComponent<Animator>();
        cameraAnimator = MainCamera.GetComponent<Animator>();
        maleTweenAlpha = roleMale.GetComponent<TweenCharactorAlpha>();
        femaleTweenAlpha = roleFemale.GetComponent<TweenCharactorAlpha>();

        fxWater = roleMale.transform.Find("bind_root/fx_900001_show");
        fxGirlStay2 = roleFemale.transform.Find("bind_root/fx_901001_paly 1");
        fx_girl_show = roleFemale.transform.Find("bind_root/fx_girl_show");
        cameraShakeHandler = MainCamera.GetComponent<CameraShakeHandler>();
        // The blur component is added 0.5 s later, so radioBlurHandler is null until then; the
        // earliest blur call is scheduled 2.2 s after a pick. The curve rises from 0 at 0 to 0.2
        // at 0.15 and falls back to 0 at 0.4.
        if (doFxBlur)
            AsynUITask.Run(0.5f, () =>
            {
                radioBlurHandler = (RadioBlurHandler)MainCamera.gameObject.AddComponent<RadioBlurHandler>();
                radioBlurHandler.OffsetX = 0.5f;
                radioBlurHandler.OffsetY = 0.5f;
                radioBlurHandler.blurCurve = new AnimationCurve();
                radioBlurHandler.blurCurve.AddKey(new Keyframe(0f, 0f));
                radioBlurHandler.blurCurve.AddKey(new Keyframe(0.15f, 0.2f));
                radioBlurHandler.blurCurve.AddKey(new Keyframe(0.4f, 0f));
            });
        return buildings.gameObject;
    }

    protected override void InitUIView()
    {
        base.InitUIView();
        SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3");
        // The random-name button requests a name for the current sex and overwrites whatever the
        // player typed.
        EventDelegate.Set(randomNickBtn.onClick, () =>
        {
            NetMsg_Login.SendGetUserName(sex, (userName) => { input.value = userName; });
        });
        EventDelegate.Set(createBtn.onClick, OnClickCrenteBtn);
        EventDelegate.Set(FemaleBtn.onClick, OnClickFemaleBtn);
        EventDelegate.Set(MaleBtn.onClick, OnClickMaleBtn);
        // The create button stays grey and disabled until ChangeSex unlocks it on the first
        // selection.
        GameUtil.GrayBtn(createBtn, true);
        createBtn.enabled = false;
    }

    void OnDestroy()
    {
        // Invokes every pending handle so no scheduled step runs against a destroyed view.
        actionCancelWomanRadioBlur.DoOnceNull();
        actionCancelWomanCameraShake.DoOnceNull();
        actionCancelWomanShowFinish.DoOnceNull();
        actionCancelManRadioBlur.DoOnceNull();
        actionCancelManShowFinish.DoOnceNull();
        actionCancelManCameraShake.DoOnceNull();
        actionCancelWomanResetFinish.DoOnceNull();
        actionCancelManResetFinish.DoOnceNull();
        actionCancelWomanPlaySound.DoOnceNull();
        actionCancelManPlaySound.DoOnceNull();
    }

    /// <summary>
    /// Random.value lies in [0,1], so values of 0.5 and above (about half) choose female and the
    /// rest choose male.
    /// </summary>
    private void RandowSelect()
    {
        haveRandomSelect = true;
        float rd = UnityEngine.Random.value;
        if (rd >= 0.5f)
        {
            OnClickFemaleBtn();
        }
        else
        {
            OnClickMaleBtn();
        }
    }



    private void AddFxMale()
    {
    }

    private void RemoveFxMale()
    {
    }

    private void AddFxFemale()
    {
    }

    private void RemoveFxFemale()
    {
    }

    /// <summary>
    /// Returning '\0' makes UIInput drop the character. Returning ch unchanged accepts it once
    /// AddCharSingleChinese reports it still fits under maxchar.
    /// </summary>
    private char OnNameValidate(string text, int charIndex, char ch)
    {
        if (!GameUtil.AddCharSingleChinese(text, ch, maxchar))
        {
            ch = '\0';
        }

        return ch;
    }

    /// <summary>
    /// Requests a suggested name and fills the introduction from the RoleCfg entry for this sex,
    /// looked up with the fixed arguments 0 and 1.
    /// </summary>
    private void ModelActive(eSex sex)
    {
        NetMsg_Login.SendGetUserName(sex, (userName) => { input.value = userName; });
        RoleCfg roleCfg = RoleCfgHelper.instance.GetCfg((int)sex, 0, 1);
        introduceTxt.text = roleCfg.heroDesc;
    }

    /// <summary>
    /// A successful creation leaves the button disabled. A failure re-enables it so the player can
    /// retry.
    /// </summary>
    public static void NotifyProcessCreateRole(bool blnSuccess)
    {
        CreateBtnEnable = !blnSuccess;
    }

    /// <summary>
    /// Write-only. The check on view uses Unity's object truth test, so nothing happens when no
    /// view was shown or it has been destroyed.
    /// </summary>
    public static bool CreateBtnEnable
    {
        set
        {
            if (view)
            {
                view.createBtn.enabled = value;
            }
        }
    }
    /// <summary>
    /// Must run after sex is set. On the first call both models are visible, so the unselected one
    /// becomes transparent, fades from 1 to 0 over 0.6 s and is deactivated. On later calls the
    /// chosen model, hidden earlier by ResetFinish, is reactivated and fades from 0 to 1 over 0.3 s
    /// before its original shader is restored.
    /// </summary>
    private void ChangeSex()
    {
        bool inintSelect = true;
        if (haveSelect == false)
        {
            haveSelect = true;
            LeftContent.GetComponent<TweenPosition>().enabled = true;
            GameUtil.GrayBtn(createBtn, false);
            createBtn.enabled = true;
            inintSelect = false;
        }
        NetMsg_Login.SendGetUserName(sex, (userName) => { input.value = userName; });
        RoleCfg roleCfg = RoleCfgHelper.instance.GetCfg((int)sex, 0, 1);
        if (sex == eSex.men)
        {
            Introduce1.gameObject.SetActive(true);
            Introduce2.gameObject.SetActive(false);
            if (inintSelect)
            {
                roleMale.gameObject.SetActive(true);
                roleMale.TweenAlpha(0, 1, 0.3f, () =>
                {
                    roleMale.ChangeToOriginShader();
                });
            }
            else
            {
                roleFemale.ChangeToTransparentShader();
                roleFemale.TweenAlpha(1, 0, 0.6f, () =>
                {
                    roleFemale.gameObject.SetActive(false);
                });
            }
            fxWater.gameObject.SetActive(true);
            fx_girl_show.gameObject.SetActive(false);
            // If the female was showing, she is switched to reset and her pending show steps are
            // cancelled. ResetFinish is scheduled 3.25 s later to return her to stay and fade her
            // out.
            if (FemaleState.Equals(CreateRoleViewAnimationState_show) || FemaleState.Equals(CreateRoleViewAnimationState_stay02))
            {
                femaleAnimator.SetBool(CreateRoleViewAnimationState_show, false);
                femaleAnimator.SetBool(CreateRoleViewAnimationState_stay02, false);
                femaleAnimator.SetBool(CreateRoleViewAnimationState_reset, true);
                FemaleState = CreateRoleViewAnimationState_reset;

                actionCancelWomanShowFinish.DoOnceNull(); actionCancelWomanShowFinish = null;
                actionCancelWomanRadioBlur.DoOnceNull(); actionCancelWomanRadioBlur = null;
                actionCancelWomanCameraShake.DoOnceNull(); actionCancelWomanCameraShake = null;
                actionCancelWomanResetFinish = AsynUITask.Run(3.25f, () =>
                {
                    ResetFinish(CreateRoleViewEvents.ResetFinish, eSex.women);
                }, () =>
                {
                    actionCancelWomanResetFinish = null;
                });
            }
            // Starts the male show from stay, play or reset. The blur is scheduled at 2.2 s, the
            // camera shake at 2.4 s and the switch to stay02 at 4.2 s. His pending ResetFinish is
            // cancelled so he is not faded out mid-show.
            if (MaleState.Equals(CreateRoleViewAnimationState_stay) || MaleState.Equals(CreateRoleViewAnimationState_play) || MaleState.Equals(CreateRoleViewAnimationState_reset))
            {
                maleAnimator.SetBool(CreateRoleViewAnimationState_stay, false);
                maleAnimator.SetBool(CreateRoleViewAnimationState_play, false);
                maleAnimator.SetBool(CreateRoleViewAnimationState_reset, false);
                maleAnimator.SetBool(CreateRoleViewAnimationState_show, true);

                actionCancelManRadioBlur = AsynUITask.Run(2.2f, () =>
                {
                    if (doFxBlur)
                        radioBlurHandler.PlayFxBlur();
                }, () => { actionCancelManRadioBlur = null; });
                actionCancelManCameraShake = AsynUITask.Run(2.4f, () =>
                {
                    cameraShakeHandler.ShakeNoParm();
                }, () => { actionCancelManCameraShake = null; });
                actionCancelManShowFinish = AsynUITask.Run(4.2f, () =>
                {
                    ShowFinish(CreateRoleViewEvents.ShowFinish, eSex.men);
                }, () => { actionCancelManShowFinish = null; });
                actionCancelManResetFinish.DoOnceNull(); actionCancelManResetFinish = null;

                MaleState = CreateRoleViewAnimationState_show;
            }
            // The camera moves only from Back or SelectFemale, so repeating the male pick never
            // retriggers SelectMale.
            if (CameraState == CameraAnimationState_Back || CameraState == CameraAnimationState_SelectFemale)
            {
                cameraAnimator.SetBool(CameraAnimationState_Back, false);
                cameraAnimator.SetBool(CameraAnimationState_SelectFemale, false);
                cameraAnimator.SetBool(CameraAnimationState_SelectMale, true);
                CameraState = CameraAnimationState_SelectMale;
            }
        }
        else
        {
            Introduce1.gameObject.SetActive(false);
            Introduce2.gameObject.SetActive(true);
            if (inintSelect)
            {
                roleFemale.gameObject.SetActive(true);
                roleFemale.TweenAlpha(0, 1, 0.3f, () =>
                {
                    roleFemale.ChangeToOriginShader();
                });
            }
            else
            {
                roleMale.ChangeToTransparentShader();
                roleMale.TweenAlpha(1, 0, 0.6f, () =>
                {
                    roleMale.gameObject.SetActive(false);
                });
            }
            fx_girl_show.gameObject.SetActive(true);
            fxWater.gameObject.SetActive(false);

            // Mirror of the female reset above: the male is switched to reset and his show steps
            // are cancelled. His ResetFinish follows 3.3 s later.
            if (MaleState.Equals(CreateRoleViewAnimationState_show) || MaleState.Equals(CreateRoleViewAnimationState_stay02))
            {
                maleAnimator.SetBool(CreateRoleViewAnimationState_show, false);
                maleAnimator.SetBool(CreateRoleViewAnimationState_stay02, false);
                maleAnimator.SetBool(CreateRoleViewAnimationState_reset, true);
                MaleState = CreateRoleViewAnimationState_reset;

                actionCancelManRadioBlur.DoOnceNull(); actionCancelManRadioBlur = null;
                actionCancelManCameraShake.DoOnceNull(); actionCancelManCameraShake = null;
                actionCancelManShowFinish.DoOnceNull(); actionCancelManShowFinish = null;
                actionCancelManResetFinish = AsynUITask.Run(3.3f, () =>
                {
                    ResetFinish(CreateRoleViewEvents.ResetFinish, eSex.men);
                }, () =>
                {
                    actionCancelManResetFinish = null;
                });
            }
            // Starts the female show. The blur is at 2.3 s, the camera shake at 2.35 s and the
            // switch to stay02 at 3.5 s. Any pending female reset is cancelled.
            if (FemaleState.Equals(CreateRoleViewAnimationState_stay) || FemaleState.Equals(CreateRoleViewAnimationState_play) || MaleState.Equals(CreateRoleViewAnimationState_reset))
            {
                femaleAnimator.SetBool(CreateRoleViewAnimationState_stay, false);
                femaleAnimator.SetBool(CreateRoleViewAnimationState_play, false);
                femaleAnimator.SetBool(CreateRoleViewAnimationState_reset, false);
                femaleAnimator.SetBool(CreateRoleViewAnimationState_show, true);
                FemaleState = CreateRoleViewAnimationState_show;

                actionCancelWomanRadioBlur = AsynUITask.Run(2.3f, () =>
                {
                    if (doFxBlur)
                        radioBlurHandler.PlayFxBlur();
                }, () => { actionCancelWomanRadioBlur = null; });
                actionCancelWomanShowFinish = AsynUITask.Run(3.5f, () =>
                {
                    ShowFinish(CreateRoleViewEvents.ShowFinish, eSex.women);
                }, () => { actionCancelWomanShowFinish = null; });
                actionCancelWomanCameraShake = AsynUITask.Run(2.35f, () =>
                {
                    cameraShakeHandler.ShakeNoParm();
                }, () => { actionCancelWomanCameraShake = null; });
                actionCancelWomanResetFinish.DoOnceNull(); actionCancelWomanResetFinish = null;
            }
            if (CameraState == CameraAnimationState_Back || CameraState == CameraAnimationState_SelectMale)
            {
                cameraAnimator.SetBool(CameraAnimationState_Back, false);
                cameraAnimator.SetBool(CameraAnimationState_SelectMale, false);
                cameraAnimator.SetBool(CameraAnimationState_SelectFemale, true);
                CameraState = CameraAnimationState_SelectFemale;
            }
        }
    }

    /// <summary>
    /// Sets sex before ChangeSex because ChangeSex reads it. The male voice is cancelled first so
    /// only the newly chosen voice plays, 1 s after the click.
    /// </summary>
    private void OnClickFemaleBtn()
    {
        if (sex == eSex.women)
            return;
        sex = eSex.women;
        ChangeSex();
        FemaleBtn.transform.FindChild("Selected").gameObject.SetActive(true);
        MaleBtn.transform.FindChild("Selected").gameObject.SetActive(false);
        actionCancelManPlaySound.DoOnceNull(); actionCancelManPlaySound = null;
        actionCancelWomanPlaySound = AsynUITask.Run(1.0f, () =>
        {
            SoundManager.Instance.PlayVoiceSound("Assets/Sounds/Role/sound_101001_1_1.mp3", CONFIG_Sound.SoundPriority.SoundType.ROLE_SHOW_SOUND);
        }, () => { actionCancelWomanPlaySound = null; });
    }

    private void OnClickMaleBtn()
    {
        if (sex == eSex.men)
            return;
        sex = eSex.men;
        ChangeSex();
        FemaleBtn.transform.FindChild("Selected").gameObject.SetActive(false);
        MaleBtn.transform.FindChild("Selected").gameObject.SetActive(true);
        actionCancelWomanPlaySound.DoOnceNull(); actionCancelWomanPlaySound = null;
        actionCancelManPlaySound = AsynUITask.Run(1.0f, () =>
        {
            SoundManager.Instance.PlayVoiceSound("Assets/Sounds/Role/sound_100001_1_1.mp3", CONFIG_Sound.SoundPriority.SoundType.ROLE_SHOW_SOUND);
        }, () => { actionCancelManPlaySound = null; });
    }

    /// <summary>
    /// The button is disabled at once to block repeated submits until NotifyProcessCreateRole
    /// reports back. The zone number comes from PlayerPrefs under zoneNum plus "_" plus the account
    /// and defaults to "1" when empty. A stored value that is not an integer makes int.Parse throw.
    /// </summary>
    private void OnClickCrenteBtn()
    {
        CreateBtnEnable = false;
        string severName = PlayerPrefs.GetString("serverName");
        string curZoneNum = PlayerPrefs.GetString(UILoginAndRegistView.zoneNum + "_" + UILoginAndRegistView.currentAccount);
        if (string.Empty.Equals(curZoneNum))
        {
            curZoneNum = "1";
        }

        var accountData = GameController.Instance().AccountData;
        NetMsg_Login.SendMsgCreateRole(accountData.accountId, accountData.password, int.Parse(curZoneNum), input.value, (int)sex);
        Debug.Log("热云注册");
        // Reports the registration through Game_Register with the account id, server name and the
        // name from the input.
        ReYunGame.Instance.Game_Register(accountData.accountId, ReYunGame.Gender.reyun_f, string.Empty, severName, string.Empty, input.value);
    }

    /// <summary>
    /// arg is a boxed eSex and is unboxed through int, which works because the enum's underlying
    /// type is int. The model moves to stay02 only if it is still in show, so a finish that arrives
    /// after a reset is ignored.
    /// </summary>
    private void ShowFinish(CreateRoleViewEvents type, object arg)
    {
        eSex temp = (eSex)((int)arg);
        if (temp == eSex.men)
        {
            if (MaleState.Equals(CreateRoleViewAnimationState_show))
            {
                maleAnimator.SetBool(CreateRoleViewAnimationState_show, false);
                MaleState = CreateRoleViewAnimationState_stay02;
                maleAnimator.SetBool(CreateRoleViewAnimationState_stay02, true);
            }
        }
        else
        {
            if (FemaleState.Equals(CreateRoleViewAnimationState_show))
            {
                femaleAnimator.SetBool(CreateRoleViewAnimationState_show, false);
                FemaleState = CreateRoleViewAnimationState_stay02;
                femaleAnimator.SetBool(CreateRoleViewAnimationState_stay02, true);
            }
        }
    }
    /// <summary>
    /// Returns a reset model to stay and fades it out. The female fade starts at 0.5 (1f / 2), so
    /// her alpha falls from 0.5 to 0 over 0.6 s, about 0.83 per second. The model is deactivated
    /// when the fade ends.
    /// </summary>
    private void ResetFinish(CreateRoleViewEvents type, object arg)
    {
        eSex temp = (eSex)((int)arg);
        if (temp == eSex.men)
        {
            if (MaleState.Equals(CreateRoleViewAnimationState_reset))
            {
                maleAnimator.SetBool(CreateRoleViewAnimationState_reset, false);
                MaleState = CreateRoleViewAnimationState_stay;
                maleAnimator.SetBool(CreateRoleViewAnimationState_stay, true);
                roleMale.ChangeToTransparentShader();
                roleMale.TweenAlpha(1, 0, 0.6f, () =>
                {
                    roleMale.gameObject.SetActive(false);
                });
            }
        }
        else
        {
            if (FemaleState.Equals(CreateRoleViewAnimationState_reset))
            {
                femaleAnimator.SetBool(CreateRoleViewAnimationState_reset, false);
                FemaleState = CreateRoleViewAnimationState_stay;
                femaleAnimator.SetBool(CreateRoleViewAnimationState_stay, true);
                roleFemale.ChangeToTransparentShader();
                roleFemale.TweenAlpha(1f / 2, 0, 0.6f, () =>
                {
                    roleFemale.gameObject.SetActive(false);
                });
            }
        }
    }
    /// <summary>
    /// Shakes the camera with its default parameters.
    /// </summary>
    private void CameraShakeFx(CreateRoleViewEvents type, object arg)
    {
        cameraShakeHandler.ShakeNoParm();
    }
    /// <summary>
    /// Skips the blur when doFxBlur is false.
    /// </summary>
    private void RadioBlurFx(CreateRoleViewEvents type, object arg)
    {
        if (doFxBlur)
            radioBlurHandler.PlayFxBlur();
    }
    /// <summary>
    /// Turns on the effect object found at bind_root/fx_901001_paly 1 on the female model.
    /// </summary>
    private void GirlPlayStay2(CreateRoleViewEvents type, object arg)
    {
        fxGirlStay2.gameObject.SetActive(true);
    }
    /// <summary>
    /// Turns the same female effect object off again.
    /// </summary>
    private void GirlEndStay2(CreateRoleViewEvents type, object arg)
    {
        fxGirlStay2.gameObject.SetActive(false);
    }
}
