/*
 * Drives the challenge screen that sits over a 3D scene object named MagicFam. On binding it
 * builds three pooled challenge slots, finds three pedestal objects in the scene and hands the
 * scene to UIMagicFamDekaronScene, which the view then calls for every camera, box, buff and model
 * operation. Outside code wires behaviour through the Set...Event methods and pushes
 * UIMagicFamDekaronViewData through UpdateView. Entry is staged: showCameraAnimator starts a timed
 * Invoke chain of scene animations, and showAnimatorEnd, once called, places the slots over the
 * pedestals, shows the four side panels and tweens them in. sceneControl stays null unless
 * Init3DObjs finds the scene, and most public methods rely on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using MultiTasks;
using UnityEngine;

public class UIMagicFamDekaronView : UIBaseView
{
    private const string path = "Assets/UIPrefab/MainCity/MagicFam/Part_MagicItems.prefab";
    private const string ScenePath = "Assets/Model/Scenes/Prefab/MagicFam.prefab";

    private UIMagicFamDekaronScene sceneControl;
    private GameObject returnBtn;

    private UITexture magicIcon;
    private UILabel magicDes;
    private UILabel integralTody;
    private GameObject buffBtn;
    private UILabel starNum;
    private UILabel levelDes;
    private Transform me;
    private GameObject buffList;
    private UISprite bufflistBg;
    private UILabel bufflistDes;
    private TweenPosition part1;
    private TweenPosition part2;
    private TweenPosition part3;
    private TweenPosition part4;
    private GameObject tableObject;
    private GameObject lightCircle;

    private GameObject openNotice;
    private GameObject NoticeHand;
    private bool IsBoxOpen = false;

    /// <summary>
    /// Filled by playTweenReverse. The Reverse array holds each panel's resting local position; the
    /// Forward array holds the same point shifted 150 units up or down.
    /// </summary>
    private Vector3[] positionsForward = new Vector3[4];
    private Vector3[] positionsReverse = new Vector3[4];
    readonly float tweenTime = 0.3f;

    List<MagicFamDekaronChallageItem> items = new List<MagicFamDekaronChallageItem>();

    /// <summary>
    /// activeEvent is called directly on the returned view and is also passed into the ShowView
    /// callback, so it can run more than once for a single show.
    /// </summary>
    public static UIMagicFamDekaronView show(Action<UIMagicFamDekaronView> activeEvent)
    {
        UIMagicFamDekaronView _view = UIManager.Instance.ShowView<UIMagicFamDekaronView>(ViewID.UI_MagicFamDekaron, delegate(View activeView)
        {
            activeEvent(activeView as UIMagicFamDekaronView);
        });
        activeEvent(_view);
        return _view;
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    public void SetHideViewEvent(Action<UIMagicFamDekaronView> hideEvent)
    {
        // Replaces any earlier click handler on the back button. The SetHideViewEvent(Action)
        // overload further down is separate and only sets OnHideEvent.
        UIEventListener.Get(returnBtn).onClick = delegate(GameObject obj)
        {
            hideEvent(this);
        };
    }
    public void SetClickBuffEvent(Action<UIMagicFamDekaronView, bool> buffshowEvent)
    {
        // onPress fires on both press and release, so the handler receives true while the icon is
        // held and false when it is let go.
        UIEventListener.Get(buffBtn).onPress = delegate(GameObject go, bool state)
        {
            buffshowEvent(this, state);
        };
    }

    public void SetClickHandEvent(Action<UIMagicFamDekaronView, bool> hanEvent)
    {
        // The press state is ignored. The handler instead gets IsBoxOpen, which showBoxAnimator
        // sets to true and showBuffAnimator sets to false, and it fires on both press and release.
        UIEventListener.Get(NoticeHand).onPress = delegate(GameObject go, bool state)
        {
            hanEvent(this, IsBoxOpen);
        };
    }
    private GameObject dizuo_1;
    private GameObject dizuo_3;
    private GameObject dizuo_2;

    /// <summary>
    /// 初始化背景
    /// </summary>
    private void Init3DObjs()
    {
        Debug.Log("UIMagicFamDekaronView  Init3DBackGround  begin...");
        //加载普通背景
        GameObject BG = null;
        // The scene prefab must already be in the hierarchy under this exact name. If it is not, a
        // message box is shown and sceneControl stays null.
        BG = GameObject.Find("MagicFam");
        if (null == BG)
        {
            UIMsgBox box = UIMsgBox.Show("乾坤幻境场景为空", string.Empty, eMsgBoxType.MB_OK,null,null);
            return;
        }

        
        // These pedestals later anchor the slots: dizuo_3 takes slot 0, dizuo_2 takes slot 1 and
        // dizuo_1 takes slot 2.
        dizuo_1 = BG.FindCom("renwu/renwu/fengkuang/dizuo_fengkuang");
        dizuo_3 = BG.FindCom("renwu/renwu/jiandan/dizuo_jiandan");
        dizuo_2 = BG.FindCom("renwu/renwu/kunnan/dizuo_kunnan");


        sceneControl = new UIMagicFamDekaronScene(BG, this);
        sceneControl.FreshRoleAndOtenrModel();
        Debug.Log("UIMagicFamDekaronView  Init3DBackGround  end...");
    }

    public void ShowOpenNotice()
    {
        returnBtn.SetActive(true);
        openNotice.SetActive(true);
    }

    private void HideOpenNotice()
    {
        returnBtn.SetActive(false);
        openNotice.SetActive(false);
    }
    public void HideOtherDi()
    {
        sceneControl.HideOtherDi();
    }
    public void ShowOtherDi()
    {
        sceneControl.ShowOtherDi();
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        me = transform.Find("offset");
        // The TweenPosition components are added here and kept disabled until playTweenReverse
        // configures and starts them.
        part1 = me.Find("Btn_Back").gameObject.AddComponent<TweenPosition>();
        part2 = me.Find("TodayIntegral").gameObject.AddComponent<TweenPosition>();
        part3 = me.Find("Magic").gameObject.AddComponent<TweenPosition>();
        part4 = me.Find("ability").gameObject.AddComponent<TweenPosition>();
        part1.enabled = false;
        part2.enabled = false;
        part3.enabled = false;
        part4.enabled = false;

        tableObject = me.Find("Table").gameObject;

        returnBtn = me.Find("Btn_Back").gameObject;
        magicIcon = me.Find("Magic/GameObject/icon").GetComponent<UITexture>();
        magicDes = me.Find("Magic/details").GetComponent<UILabel>();
        integralTody = me.Find("TodayIntegral/Label/Label").GetComponent<UILabel>();
        buffBtn = me.Find("ability/icon").gameObject;
        starNum = me.Find("ability/Label").GetComponent<UILabel>();
        levelDes = me.Find("Btn_Back/Label").GetComponent<UILabel>();
        buffList = me.Find("ability/bufflist").gameObject;
        bufflistBg = buffList.FindCom("bg").GetComponent<UISprite>();
        bufflistDes = bufflistBg.transform.Find("des").GetComponent<UILabel>();
        lightCircle = me.Find("effect").gameObject;
        openNotice = me.Find("OpenNotice").gameObject;
        NoticeHand = openNotice.FindCom("shou");

        openNotice.SetActive(false);

        // Exactly three slots are built, matching the three selectable dungeons FreshChallageInfos
        // expects and the three pedestal anchors. Each slot is bound, then hidden until data
        // arrives.
        for (int i = 0; i < 3; i++)
        {
            var challageItem = UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_MagicFamDekaron);
            UIUtility.AddChildToTarget(tableObject, challageItem);
            challageItem.name = "Part_MagicItems_" + i;
            var item = challageItem.AddComponent<MagicFamDekaronChallageItem>();
            item.bindElement();
            items.Add(item);
            item.hideView();
        }

        // Runs last, after every UI reference above exists.
        Init3DObjs();
    }

    public void hideOther()
    {
        part1.gameObject.SetActive(false);
        part2.gameObject.SetActive(false);
        part3.gameObject.SetActive(false);
        part4.gameObject.SetActive(false);
    }

    void showOther()
    {
        part1.gameObject.SetActive(true);
        part2.gameObject.SetActive(true);
        part3.gameObject.SetActive(true);
        part4.gameObject.SetActive(true);
    }

    void playTweenReverse()
    {
        // The panels' current positions are taken as their final positions. Each tween starts 150
        // units away (parts 1 and 3 above, parts 2 and 4 below) and slides back over tweenTime.
        positionsReverse[0] = part1.transform.localPosition;
        positionsReverse[1] = part2.transform.localPosition;
        positionsReverse[2] = part3.transform.localPosition;
        positionsReverse[3] = part4.transform.localPosition;

        positionsForward[0] = new Vector3(positionsReverse[0].x, positionsReverse[0].y + 150);
        positionsForward[1] = new Vector3(positionsReverse[1].x, positionsReverse[1].y - 150);
        positionsForward[2] = new Vector3(positionsReverse[2].x, positionsReverse[2].y + 150);
        positionsForward[3] = new Vector3(positionsReverse[3].x, positionsReverse[3].y - 150);

        part1.to = positionsReverse[0];
        part1.from = positionsForward[0];
        part1.duration = tweenTime;

        part2.to = positionsReverse[1];
        part2.from = positionsForward[1];
        part2.duration = tweenTime;

        part3.to = positionsReverse[2];
        part3.from = positionsForward[2];
        part3.duration = tweenTime;

        part4.to = positionsReverse[3];
        part4.from = positionsForward[3];
        part4.duration = tweenTime;

        part1.enabled = true;
        part2.enabled = true;
        part3.enabled = true;
        part4.enabled = true;

        // Play(true) runs each tween from its from value toward its to value.
        part1.Play(true);
        part2.Play(true);
        part3.Play(true);
        part4.Play(true);
    }

    public void showCameraAnimator()
    {
        // The scene call reports whether the camera animation could start. On success the notice
        // and back button are hidden, and the next stage runs one second later.
        if (sceneControl.showCameraAnimator())
        {
            HideOpenNotice();
            Invoke("showAnimatorFirst", 1f);
        }
        else
        {
            GameDebug.LogError("其实进入了错误的状态，强行显示");
            // Otherwise WaitBoatAnimator retries the scene call once per frame until it is
            // accepted. The coroutine is started by name, so StopCoroutine with the same string
            // can end it.
            StartCoroutine("WaitBoatAnimator");
        }
    }

    IEnumerator WaitBoatAnimator()
    {
        while (true)
        {
            yield return 0;
            if (sceneControl.showCameraAnimator())
            {
                HideOpenNotice();
                sceneControl.showCameraAnimator();
                Invoke("showAnimatorFirst", 1f);
                yield break;
            }
        }
    }

    private void showAnimatorFirst()
    {
        sceneControl.showAnimatorFirst();
        // The second stage follows 0.4 seconds after the first, so it lands 1.4 seconds after a
        // successful start.
        Invoke("showAnimatorSecond", 0.4f);
    }

    private void showAnimatorSecond()
    {
        sceneControl.showAnimatorSecond();
    }

    public void showAnimatorEnd()
    {
        // StartCoroutine runs SetChallangeInfoPos up to its first yield right away, so the slots
        // are placed before the table is shown on the next line.
        StartCoroutine(SetChallangeInfoPos());
        ShowChallageInfos();
        showOther();
        // The tween setup is scheduled through AsynUITask rather than run now, so the resting
        // positions it captures are read later than this call.
        AsynUITask.ScheduleOnceEndFrame(()=> { playTweenReverse(); }, 9);
    }

    IEnumerator SetChallangeInfoPos()
    {
        Vector3 pos = Vector3.zero;
        for (int i = 0; i < items.Count; i++)
        {
            if (i == 2)
            {
                Vector3 worldPos = dizuo_1.transform.Find("anchor").position;
                pos = Camera.main.WorldToScreenPoint(worldPos);
            }
            if (i == 1)
            {
                Vector3 worldPos = dizuo_2.transform.Find("anchor").position;
                pos = Camera.main.WorldToScreenPoint(worldPos);
            }
            if (i == 0)
            {
                Vector3 worldPos = dizuo_3.transform.Find("anchor").position;
                pos = Camera.main.WorldToScreenPoint(worldPos);
            }

            // Each anchor is projected through the main camera to screen space, then back through
            // the UI camera into world space. z is zeroed so the slot lies in the UI plane. Any
            // item beyond index 2 would reuse slot 2's position.
            pos = GameFramework.UIManager.Instance.UICamera.ScreenToWorldPoint(pos);
            pos.z = 0;
            items[i].gameObject.transform.position = pos;
            
        }
        yield return 0;
    }

    public void showBoxAnimator()
    {
        // Set before the scene call, so the hand handler already sees true while the retry
        // coroutine is still waiting.
        IsBoxOpen = true;
        if (sceneControl.showBoxAnimator())
        {
            HideOpenNotice();
            Invoke("showBoxAnimatorFirst", 1f);
        }
        else
        {
            GameDebug.LogError("其实进入了错误的状态，强行显示");
            StartCoroutine("WaitBoxAnimator");
        }
        // The sound plays straight away, whether or not the animation started.
        SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_fabaoSpaceData_01.mp3");
    }

    private IEnumerator WaitBoxAnimator()
    {
        while (true)
        {
            yield return 0;
            if (sceneControl.showBoxAnimator())
            {
                HideOpenNotice();
                Invoke("showBoxAnimatorFirst", 1f);
                yield break;
            }
        }
    }

    private void showBoxAnimatorFirst()
    {
        sceneControl.showBoxAnimatorFirst();
    }

    public void showBuffAnimator()
    {
        // Cleared before the scene call, mirroring showBoxAnimator.
        IsBoxOpen = false;
        if (sceneControl.showBuffAnimator())
        {
            HideOpenNotice();
            Invoke("showBuffAnimatorFirst", 1f);
        }
        else
        {
            GameDebug.LogError("其实进入了错误的状态，强行显示");
            StartCoroutine("WaitBuffAnimator");
        }
        SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_fabaoSpaceData_01.mp3");
    }

    private IEnumerator WaitBuffAnimator()
    {
        while (true)
        {
            yield return 0;
            if (sceneControl.showBuffAnimator())
            {
                HideOpenNotice();
                Invoke("showBuffAnimatorFirst", 1f);
                yield break;
            }
        }
    }

    private void showBuffAnimatorFirst()
    {
        sceneControl.showBuffAnimatorFirst();
    }

    /// <summary>
    /// Header labels are filled first, then the slots. showUpdate returning early does not stop the
    /// slot refresh.
    /// </summary>
    public void UpdateView(UIMagicFamDekaronViewData data)
    {
        showUpdate(data);
        FreshChallageInfos(data);
    }
    public void ShowCircleEffect()
    {
    }
    public void HideCircleEffect()
    {
        lightCircle.SetActive(false);
    }

    /// <summary>
    /// Forwards the per-frame update to the scene controller, so sceneControl must be set by the
    /// time the view updates.
    /// </summary>
    protected override void OnUpdate()
    {
        sceneControl.Update();
    }

    void showUpdate(UIMagicFamDekaronViewData datas)
    {
        if (datas == null || datas.fabaoBuff == null)
        {
            GameDebug.LogError("can't get the chapter info ,UIMagicFamDekaronView  chanpter is :" + UnendingWarLogic.entryChpterId);
            return;
        }
        magicDes.text = datas.fabaoBuff.Desc;
        GameUtil.LoadHeadIcon(magicIcon, datas.fabaoBuff.Icon);
        // Only the last digit of stageNum is shown, over a fixed total of 8; for example, stageNum
        // 23 shows ":3/8".
        levelDes.text = datas.chaptername + ":" + datas.stageNum % 10 + "/8";
        integralTody.text = datas.todayIntegral.ToString();
        starNum.text = string.Empty + datas.starNum;
    }

    void FreshChallageInfos(UIMagicFamDekaronViewData datas)
    {
        // With no stage info, every slot and all four side panels are hidden.
        if (datas.currentStageInfo == null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].hideView();
            }
            hideOther();
            return;
        }
        List<MSDungeonInfo> dts = datas.currentStageInfo.SelectableDungeons;
        if (dts != null)//defensive
        {
            // Three dungeons fill the three slots by index.
            if (dts.Count == 3)
            {
                // Once a choice exists, every slot is shown and only the chosen index is
                // selectable. For example, index 1 leaves slots 0 and 2 tinted and answering
                // clicks with a tip.
                if (datas.currentStageInfo.SelectedDungeonIndex != -1)//已经选中
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (datas.currentStageInfo.SelectedDungeonIndex == i)
                        {
                            items[i].UpdateItem(true, dts[i].DungeonKey, dts[i].EnimyTeam.TeamFighting);
                        }
                        else
                        {
                            items[i].UpdateItem(false, dts[i].DungeonKey, dts[i].EnimyTeam.TeamFighting);
                        }
                    }
                }
                else//还未选择
                {
                    // With no choice made yet, every slot whose dungeon has an enemy team is
                    // selectable, and slots without one are hidden.
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (dts[i].EnimyTeam != null)
                        {
                            items[i].UpdateItem(true,dts[i].DungeonKey, dts[i].EnimyTeam.TeamFighting);
                        }
                        else
                        {
                            items[i].hideView();
                        }
                    }
                }
            }
            else
            {
                // A single dungeon goes only into the middle slot, without the difficulty sprite.
                // Any count other than 1 or 3 leaves the slots as they were.
                if (dts.Count == 1)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (i == 1)
                        {
                            items[i].UpdateItem(true, dts[0].DungeonKey, dts[0].EnimyTeam.TeamFighting, false);
                        }
                        else
                        {
                            items[i].hideView();
                        }
                    }
                }
            }
            return;
        }
        // Reached only when SelectableDungeons is null.
        for (int i = 0; i < items.Count; i++)
        {
            items[i].hideView();
        }
    }

    public void HideChallageInfos()
    {
        if (null != tableObject)
        {
            tableObject.SetActive(false);
        }
    }

    public void ShowChallageInfos()
    {
        if (null != tableObject)
        {
            tableObject.SetVisible(true);
        }
    }

    public void ShowBuffList(string buffs)
    {
        if (buffList)
        {
            
            bufflistDes.text = buffs;
            // The background is sized to the label's height plus 30; for example, a 90-high label
            // gets a 120-high background.
            int height = bufflistDes.height;
            bufflistBg.height = height + 30;
            buffList.SetActive(true);
        }
    }


    public void HideBuffList()
    {
        if (buffList)
        {
            buffList.SetActive(false);
        }
    }
    protected override void OnViewFirstStartFinish()
    {
        base.OnViewFirstStartFinish();
        // Restores the views kept for UnendingWar, then hides the side panels so they come back
        // through showAnimatorEnd.
        UIManager.Instance.RecoverShowingViews(GameSceneType.UnendingWar);
        hideOther();
    }

    protected override void OnShowView()
    {
        if (null == this)
        {
            GameDebug.LogError("自己是一个null。。。");
            return;
        }
        base.OnShowView();
        // The scene background is shown before the external show handler runs.
        sceneControl.ShowSceneBG(true);
        if (OnShowEvent != null)
        {
            OnShowEvent();
        }
    }

    Action OnShowEvent;
    Action OnHideEvent;
    public void SetShowViewEvent(Action action)
    {
        OnShowEvent = action;
    }
    public void SetHideViewEvent(Action action)
    {
        OnHideEvent = action;
    }
    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        sceneControl.ShowSceneBG(false);
        if (OnHideEvent != null)
        {
            OnHideEvent();
        }
        // The tweens are switched off on hide, so the next playTweenReverse starts them fresh.
        part1.enabled = false;
        part2.enabled = false;
        part3.enabled = false;
        part4.enabled = false;
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        // Scene models are released and sceneControl is cleared, so OnUpdate and the
        // scene-forwarding methods cannot be used after this.
        sceneControl.DestroyOtherModel();
        sceneControl = null;
        GameDebug.Log("UIMagicFamDekaronView 被销毁。。。。。");
    }

    public void SaveModel(GameObject heroModel, List<GameObject> monstModels)
    {
        sceneControl.SaveModel(heroModel, monstModels);
    }

    public void HideAllModel()
    {
        sceneControl.HideAllModel();
    }
}
