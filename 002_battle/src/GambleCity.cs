/*
 * Drives the fishing scene's character and pet through a lazily created singleton. Init binds it
 * to a scene object, finds both animators, starts background music and repeats a relaxation
 * animation. PlayAnimation plays a fishing state on both animators while a mask is shown, then
 * schedules the spray effect and the finish actions. Show checks that the feature is open,
 * requests cached gamble data from the server and opens the gamble UI when the reply arrives.
 * Destroy releases the loop handle and the singleton, so the next access needs Init again.
 */
using System;
using GuidanceImpl;
using MultiTasks;
using NSGameData;
using UnityEngine;

public class GambleCity {
    private const string JiangZiYa = "JiangZiYa_Animator/202001@fishing1/202001@idle1";
    private const string Pet = "500015@skin/500015@skin";
    private GameObject cityObject;
    private Animator characterAnimation;
    private Animator petAnimation;
    private System.Action cancel;
    private static GambleCity _instance;
    public static GambleCity instance{
        get{
            if (_instance == null) {
                _instance = new GambleCity();
            }
            return _instance;
        }
    }
    public void Init(GameObject go) {
        cityObject = go;
        // Both lookups go by child path, and either animator may be null; PlayCharacterAnimation
        // logs that instead of failing.
        characterAnimation = cityObject.FindThenScript<Animator>(JiangZiYa);
        petAnimation = cityObject.FindThenScript<Animator>(Pet);
        GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
        ShowActiveFog(false);
        StartLoopingAni();
    }
    private void StartLoopingAni() {
        Action cancelFunc;
        // The out handle from RunLoop is kept in cancel, which ClearSubscribers releases to stop
        // the repeating relaxation animation.
        MultiTasks.AsynUITask.RunLoop(15, PlayRelaxationAnimation, out cancelFunc);
        cancel = cancel.DoOnceNull();
        cancel = cancelFunc;
    }
    public void PlayAnimation(eGambleAction gambleAction, Action afterFinished) {
        // The action returned by UIGambleMask.Show is combined with the caller's action, so both
        // are handed on together as the finish action.
        var onFinish = UIGambleMask.Show();
        onFinish += afterFinished;
        PlayCharacterAnimation(gambleAction, onFinish);
    }
    private void PlayRelaxationAnimation() {
        PlayCharacterAnimation(eGambleAction.Relaxation, null);
    }
    private void PlayCharacterAnimation(eGambleAction gambleAction, Action afterFinished) {
        if (characterAnimation == null) {
            GameDebug.LogWithFormat(GameDebug.Color.red, "垂钓场景找不到姜子涯Animation");
            PlayFinish(afterFinished);
        }
        else {
            // Actions without a case play "idle1"; Relaxation schedules no finish call, while the
            // two fishing actions schedule the spray effect and then PlayFinish.
            string animStateName = "idle1";
            switch (gambleAction) {
                case eGambleAction.Relaxation:
                    animStateName = "idle2";
                    break;
                case eGambleAction.FishingSmall:
                    // For FishingSmall the spray runs at delay 0.7, the finish at 2.2, and
                    // PlayFinish removes the water effect 1.0 later, at 3.2; FishingLarge uses 2,
                    // 3.6 and 4.6.
                    AsynUITask.Run(0.7f, PlaySmallEffect);
                    AsynUITask.Run(2.2f, () => PlayFinish(afterFinished));
                    animStateName = "fishing1";
                    break;
                case eGambleAction.FishingLarge:
                    animStateName = "fishing2";
                    AsynUITask.Run(2f, PlaySmallEffect);
                    AsynUITask.Run(3.6f, () => { PlayFinish(afterFinished); });
                    break;
            }
            characterAnimation.Play(animStateName);

            // 宠物动作
            if(petAnimation == null)
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "垂钓场景找不到宠物Animation");
            }
            else
            {
                // The pet plays the same state name as the character, so its animator needs states
                // with these names.
                petAnimation.Play(animStateName);
            }
            
        }
    }

    private void PlaySmallEffect() {
        GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_GambleGet_01.mp3");
        cityObject.transform.Find("JiangZiYa_Animator/fx_spray_small").gameObject.SetActive(true);
    }
    private void PlayFinish(Action afterFinished) {
        AsynUITask.Run(1.0f, RemoveWaterEffect);
        afterFinished = afterFinished.DoOnceNull();
    }
    private void RemoveWaterEffect() {
        // Runs on a delay, so the scene object may already be destroyed or released by Destroy;
        // Unity's overloaded null test covers both.
        if (!cityObject) return;
        var go = cityObject.FindCom("JiangZiYa_Animator/fx_spray_small");
        if (go)
            go.SetActive(false);
        go = cityObject.FindCom("JiangZiYa_Animator/fx_spray_large");
        if (go)
            go.SetActive(false);
    }
    public void Show() {
        if(!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.GAMBLE))return;
        var requestType = GambleService.EGambleRequestType.EGAMBLE_REQUEST_CACHE;
        var gambleType = GambleService.EGambleType.ADVANCED;
        var lotteryType = GambleService.ELotteryType.ELOTTERY_TYPE_MANY;

        var gambleRequest = new GambleService.GambleRequest();
        gambleRequest.requestType = requestType;
        gambleRequest.gambleType = gambleType;
        gambleRequest.lotteryType = lotteryType;
        // The tag is 0 when GuaranteeLeftCount has a sampled value and -1 when it has none.
        gambleRequest.cachePreviewListTag = UIGambleDataMgr.instance.GuaranteeLeftCount.Sample() != null ? 0 : -1;

        Action<int, int, GambleService.GambleResponse> onFinish = null;
        Action<int, string> onFailed = null;

        bool finished = false;
        onFinish = (arg1, arg2, RecvMsg) => {
            // The finished flag lets the handler act at most once, so a repeated reply cannot
            // update the data or open the gamble UI a second time.
            if (finished) return;
            finished = true;
            UIGambleDataMgr.instance.UpdatePreviewData(RecvMsg);
            UIGambleDataMgr.instance.UpdateGambleData(RecvMsg.gambleData);
            UIGambleDataMgr.instance.UpdateHotPointList(RecvMsg.heroList);
            MultiTasks.AsynUITask.Run(() => UIGamble.Show());
        };
        RequestSender.SendMessage<GambleService.GambleRequest, GambleService.GambleResponse>((MsgDef.Command)118, gambleRequest, onFinish);
    }

    public void ShowActiveFog(bool value) {
    }
    public void ClearSubscribers() {
        cancel = cancel.DoOnceNull();
    }
    public void Destroy() {
        ClearSubscribers();
        cityObject = null;
        petAnimation = null;
        characterAnimation = null;
        _instance = null;
    }
}
