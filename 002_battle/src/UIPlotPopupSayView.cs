/*
 * Plays one dialogue step of a plot: a speaker panel on one side with a name, typewriter text, a
 * voice and up to two 3D bust models handled by the shared Popup3DModelView. InitData caches the
 * PlotCfg, picks the side, turns both speakers into models, starts the text and runs the entry
 * tween. A tap or a ten-second timer calls ResetData, which first finishes the typing and on a
 * later call runs the model actions and the caller's click action. Model ids are remembered
 * between steps to detect a change of speaker.
 */
using System;
using System.Collections.Generic;
using battle;
using CONFIG_plot;
using GameFramework;
using UnityEngine;

public class UIPlotPopupSayView : UIBaseView
{
    /// <summary>
    /// Seconds before InitEvent's timer marks the text finished and calls ResetData, which ends the
    /// step even without a tap.
    /// </summary>
    const int dulationSec = 10;

    private GameObject leftGo;
    private GameObject rightGo;

    private UITexture textureObj;//3d模型

    /// <summary>
    /// Target of the view's collider tap. InitEvent points it at ResetData, and the end of a step
    /// sets it to null so later taps do nothing.
    /// </summary>
    private Action colliderEventAction;

    private GameObject currentSayGo;//当前说话者对象
    private UILabel nameLabel;

    private TweenPosition leftTween;//左边主角动画
    private TweenPosition rightTween; //右边主角动画
    private GameObject leftModelParent;//左边模型挂载点
    private GameObject rightModelParent;//右边模型挂载点

    private TypewriterEffect effect;//打字机
    /// <summary>
    /// Decides what ResetData does: false finishes the typing, true ends the step.
    /// </summary>
    private bool isTypewriterEffectFinished;

    /// <summary>
    /// Called every frame from OnUpdate. InitEvent makes it drive popup3DView.OnUpdate, and the end
    /// of a step replaces it with an empty action.
    /// </summary>
    private Action onUpdateAction;

    private Action clickAction;//容错

    private PlotCfg cacheCfg;
    /// <summary>
    /// Passed to every model action when the step ends.
    /// </summary>
    private int stepId;

    /// <summary>
    /// Fallback bust positions for when the PlotBust entry has no position string for that side.
    /// The two differ only in the sign of x.
    /// </summary>
    static Vector3 leftPos = new Vector3(1.5f, -1.25f, -2f);
    static Vector3 rightPos = new Vector3(-1.5f, -1.25f, -2f);

    /// <summary>
    /// Holds the actions returned by AsynUITask.Run. ClearAllEventList runs them and empties the
    /// list.
    /// </summary>
    private List<Action> cancelList = new List<Action>();//事件列表

    /// <summary>
    /// Set from the main role's sex only when the main speaker is the player's hero. PlaySound uses
    /// it to pick the voice, and ResetData clears it.
    /// </summary>
    private eSex roleSex = eSex.None;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.PopUp;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.Normal;
        // The collider handler goes through colliderEventAction, so that action can change or be
        // removed without registering the handler again.
        ColliderEvent = () => { colliderEventAction.DoOnceNull(); };
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        // The tweens and model mount points are handed to the shared 3D view before ParseSayRole
        // adds any model.
        popup3DView.InitTween(leftTween, rightTween, leftModelParent, rightModelParent);

        cacheCfg = viewData.data as PlotCfg;
        // InitSayView has to run before RefreshViewByCFG, which uses the side, name label and
        // typewriter it sets up.
        stepId = cacheCfg.stepId;
        InitSayView();
        RefreshViewByCFG();
    }

    protected override void OnBindViewElements()
    {
        leftGo = transform.Find("UI_PopupSay_Left").gameObject;
        rightGo = transform.Find("UI_PopupSay_Right").gameObject;

        leftTween = transform.Find("UI_PopupSay_Left/ModelInfo/TweenPos").GetComponent<TweenPosition>();
        rightTween = transform.Find("UI_PopupSay_Right/ModelInfo/TweenPos").GetComponent<TweenPosition>();

        leftModelParent = transform.Find("UI_PopupSay_Left/ModelInfo/TweenPos/Model").gameObject;
        rightModelParent = transform.Find("UI_PopupSay_Right/ModelInfo/TweenPos/Model").gameObject;
    }

    /// <summary>
    /// Shared instance used by this view. modelActionList holds the callbacks returned by
    /// AddSayModel for the current step.
    /// </summary>
    private Popup3DModelView popup3DView = Popup3DModelView.Instance;
    private List<Action<int>> modelActionList = new List<Action<int>>();

    protected override void OnUpdate()
    {
        base.OnUpdate();
        onUpdateAction.DoOnceNull();
    }

    /// <summary>
    /// Runs the stored timer actions and clears both last model ids, so the next step shown treats
    /// its models as changed.
    /// </summary>
    protected override void OnHideView(Action callbackAction = null)
    {
        popup3DView.OnHideViewDestroyModelChilds();
        ClearAllEventList();
        lastLeftModelId = null;
        lastRightModelId = null;
    }


    /// <summary>
    /// Only the speaker's side is used and the other side is hidden. The speaker's panel also
    /// starts hidden until ShowSayText shows it.
    /// </summary>
    private void InitSayView()
    {
        if (cacheCfg.sayDictionary == eSayDirection.Left)
        {
            currentSayGo = leftGo;
            rightGo.SetActive(false);
        }
        else
        {
            currentSayGo = rightGo;
            leftGo.SetActive(false);
        }
        currentSayGo.SetActive(false);

        nameLabel = currentSayGo.transform.Find("nameBg/nameLabel").GetComponent<UILabel>();

        isTypewriterEffectFinished = false;
        //1.3D模型播入播出动画
        var sayContentGo = currentSayGo.transform.Find("sayContent").gameObject;
        effect = sayContentGo.GetComponent<TypewriterEffect>();
        if (effect == null)
        {
            // The typewriter on sayContent is reused if it is already there, otherwise it is added
            // once.
            effect = sayContentGo.AddComponent<TypewriterEffect>();
        }
    }

    /// <summary>
    /// The main speaker is parsed first because ParseSayRole sets isMainChange. InitSayText reads
    /// that flag next to decide whether the text waits for the entry tween.
    /// </summary>
    void RefreshViewByCFG()
    {
        //1.获取模型配置
        ParseSayRole(true);
        ParseSayRole(false);

        //2.获取台词内容
        InitSayText();

        //3.执行各项动画 
        //文字区域和模型3D相同时间进入，时间结束播放说话特效
        ShowEntryAnimation();
    }

    /// <summary>
    /// Runs each time ShowSayText does. It adds the timeout to cancelList, points taps at ResetData
    /// and starts the per-frame model updates.
    /// </summary>
    void InitEvent()
    {
        //0.播放说话特效
        var action = MultiTasks.AsynUITask.Run(dulationSec, () =>
        {
            isTypewriterEffectFinished = true; //容错，直接播放说话特效
            ResetData();
        }, null);
        cancelList.Add(action);

        //1.注册手势点击事件
        colliderEventAction = () =>
        {
            ResetData();
        };

        //2.注册帧更新事件
        onUpdateAction = () =>
        {
            popup3DView.OnUpdate();
        };
    }

    private void InitSayText()
    {
        // When the main speaker's model changed, the panel stays hidden until ShowEntryAnimation's
        // callback shows it after the tween. Otherwise it is shown right away.
        if (isMainChange)
        {
            currentSayGo.SetActive(false);
        }
        else
        {
            ShowSayText();
        }

        effect.SetShowText(cacheCfg.sayText);
        // When typing ends the typewriter marks the text finished and disables itself, so the next
        // ResetData call ends the step.
        EventDelegate.Set(effect.onFinished, () =>
        {
            isTypewriterEffectFinished = true;
            effect.enabled = false;
        });
        effect.enabled = true;
    }

    void ShowEntryAnimation()
    {
        popup3DView.StartTweenAnimation(() =>
        {
            // The tween can complete after the view's objects are gone, so a destroyed panel is
            // skipped.
            if (!currentSayGo) return;

            ShowSayText();
        });
    }

    /// <summary>
    /// Shows the panel, sets up the tap and timeout handlers and starts the voice.
    /// </summary>
    void ShowSayText()
    {
        currentSayGo.SetActive(true);
        InitEvent();
        PlaySound();
    }

    /// <summary>
    /// Parses "x,y,z" into three floats, and null or empty input returns null so the caller keeps
    /// its default. Empty or unparsable parts become 0, so "1.5,,abc" gives [1.5, 0, 0]. At least
    /// three comma-separated parts are expected, and parts after the third are ignored.
    /// </summary>
    private float[] SwitchString2Arr(string str)
    {
        if (string.IsNullOrEmpty(str)) { return null; }

        string[] strArr = str.Split(',');
        float[] valueArr = new float[3];
        for (int i = 0; i < 3; i++)
        {
            float value = 0;
            string currStr = strArr[i];
            if (!string.IsNullOrEmpty(currStr))
            {
                float.TryParse(currStr, out value);
            }
            valueArr[i] = value;
        }

        return valueArr;
    }
    
    private void ResetData()
    {
        // The effect can be finished before its onFinished has run, so the flag is first synced
        // from IsFinish.
        if (effect && effect.IsFinish)
        {
            isTypewriterEffectFinished = true;
        }

        if (!isTypewriterEffectFinished)
        {
            // Without a typewriter the call returns and the step does not end.
            if (!effect) return;
            effect.Finish();
        }
        else
        {
            // Each model action receives the step id. The list is then cleared so each action runs
            // once per step.
            if (modelActionList != null)
            {
                for (int i = 0, length = modelActionList.Count; i < length; i++)
                {
                    var action = modelActionList[i];
                    if (action != null)
                    {
                        action(stepId);
                    }
                }
                modelActionList.Clear();
            }

            // An empty action rather than null, so OnUpdate stops driving popup3DView.
            onUpdateAction = () => { };

            ClearAllEventList();
            colliderEventAction = null;

            if (textureObj != null)
            {
                textureObj.mainTexture = null;
                textureObj = null;
            }

            // Reset so the next step's ParseSayRole decides again whether the main speaker
            // changed.
            isMainChange = false;

            // Hands control back to whoever called UIPlotPopupSayLogic.Show.
            clickAction.DoOnceNull();

            roleSex = eSex.None;
        }
    }

    /// <summary>
    /// Runs each stored action through DoOnceNull, then empties the list.
    /// </summary>
    private void ClearAllEventList()
    {
        for (int i = 0, length = cancelList.Count; i < length; i++)
        {
            cancelList[i].DoOnceNull();
        }
        cancelList.Clear();
    }

    /// <summary>
    /// Model id last shown on each side, which ParseSayRole compares to detect a change of speaker.
    /// isMainChange is true when the main speaker's model differs from the last one on its side.
    /// </summary>
    private string lastLeftModelId;
    private string lastRightModelId;
    private bool isMainChange = false;
    /// <summary>
    /// With isMainSay the main speaker's config fields are read, otherwise the second speaker's
    /// fields prefixed with s. For the player's hero, the name and model id come from the main role
    /// data, and an id still "-1" is replaced by a fixed default. The PlotBust entry for the id
    /// supplies position, rotation, scale and off-screen position for the chosen side. The model is
    /// then queued on popup3DView and its id cached for that side.
    /// </summary>
    private void ParseSayRole(bool isMainSay)
    {
        //1.获取配置数据
        string sModelName = string.Empty;
        string sModelId = "-1";
        bool isMyRole = false;
        string sActionName = string.Empty;
        bool isLeft = false;
        if (isMainSay)
        {
            sModelName = cacheCfg.modelName;
            sModelId = cacheCfg.modelId;
            isMyRole = cacheCfg.playType == BattleCommon.ePlayerType.Hero;
            sActionName = cacheCfg.actionName;
            isLeft = cacheCfg.sayDictionary == eSayDirection.Left;
        }
        else
        {
            sModelName = cacheCfg.sModelName;
            sModelId = cacheCfg.sModelId;
            isMyRole = cacheCfg.sModelType == BattleCommon.ePlayerType.Hero;
            sActionName = cacheCfg.sActionName;
            isLeft = cacheCfg.sSayDictionary == eSayDirection.Left;
        }

        //2.如果是主角，获取角色名
        if (isMyRole)
        {
            tagPlayerData playerData = NSGameData.GameData.MainRole;
            if (playerData != null)
            {
                sModelName = playerData.Name;
                sModelId = playerData.ModelID.ToString();

                if (isMainSay)
                {
                    roleSex = playerData.Sex;
                }
            }

            //容错
            if ("-1".Equals(sModelId))
            {
                sModelId = 101008.ToString(); // 默认CMC
            }
        }

        //3.获取模型ID数据
        CONFIG_plot.PlotBust busTemp = null;
        if (!string.IsNullOrEmpty(sModelId))
        {
            busTemp = CONFIG_plot.PlotBust.GetByKey(sModelId);
        }

        // Without a PlotBust entry no model is added and the name label is not set. The id
        // remembered for the side opposite the main speaker is cleared, with the side taken from
        // cacheCfg.sayDictionary rather than isLeft.
        if (busTemp == null)
        {
            var leftSayType = cacheCfg.sayDictionary == eSayDirection.Left;

            if (leftSayType) lastRightModelId = null;
            else lastLeftModelId = null;

            return;
        }

        // The id is compared with the one last shown on this side, and after a hide that last id
        // is null, so the model counts as changed. Left "2001" followed by left "2001" is no
        // change, while "2001" then "2002" is. Only the main speaker can set isMainChange, and
        // only ResetData clears it.
        bool sModelIdChange = !sModelId.Equals(isLeft ? lastLeftModelId : lastRightModelId);
        if (isMainSay)
        {
            if (sModelIdChange) isMainChange = true;
        }

        // 1、显示位置
        string sPos = isLeft ? busTemp.leftPos : busTemp.rightPos;
        string sRotation = isLeft ? busTemp.leftRotation : busTemp.rightRotation;
        string sScaleOrMirror = isLeft ? busTemp.leftScaleOrMirror : busTemp.rightScaleOrMirror;
        string sOutScreenPos = isLeft ? busTemp.leftOutScreenPos : busTemp.rightOutScreenPos;

        // Defaults for missing strings: the show position falls back to leftPos or rightPos,
        // rotation stays zero, scale stays one and the off-screen position equals the show
        // position.
        Vector3 showPos = Vector3.zero;
        Vector3 rotationPos = Vector3.zero;
        Vector3 scalePos = Vector3.one;
        Vector3 outScreenPos = Vector3.zero;

        float[] posValues = SwitchString2Arr(sPos);
        if (posValues != null)
        {
            showPos = new Vector3(posValues[0], posValues[1], posValues[2]);
        }
        else
        {
            showPos = isLeft ? leftPos : rightPos;
        }

        float[] rotationValues = SwitchString2Arr(sRotation);
        if (rotationValues != null)
        {
            rotationPos = new Vector3(rotationValues[0], rotationValues[1], rotationValues[2]);
        }

        float[] scaleValues = SwitchString2Arr(sScaleOrMirror);
        if (scaleValues != null)
        {
            scalePos = new Vector3(scaleValues[0], scaleValues[1], scaleValues[2]);
        }

        float[] outValues = SwitchString2Arr(sOutScreenPos);
        if (outValues != null)
        {
            outScreenPos = new Vector3(outValues[0], outValues[1], outValues[2]);
        }
        else
        {
            outScreenPos = showPos;
        }

        // 2、加载模型
        var modelAction = popup3DView.AddSayModel(
            sModelId, sActionName,                                          // 模型参数
            showPos, rotationPos, scalePos, outScreenPos,                   // 位置信息
            isLeft, isMyRole,                                               // 角色信息
            isMainSay, sModelIdChange                                       // 处理逻辑 
        );
        // The returned action runs with the step id when the step ends.
        modelActionList.Add(modelAction);

        if (isMainSay)
        {
            //5.设置名字
            nameLabel.text = sModelName;
        }

        //6.缓存数据
        if (isLeft)
        {
            lastLeftModelId = sModelId;
        }
        else
        {
            lastRightModelId = sModelId;
        }
    }

    /// <summary>
    /// With no known sex the man path is preferred, and the woman path is used only when it is
    /// empty. For men or women only the matching path plays, with no fallback. Paths are relative
    /// to AppConst.SoundRootPath.
    /// </summary>
    private void PlaySound()
    {
        string sManSoundPath = cacheCfg.soundManPath;
        string sWomanSoundPath = cacheCfg.soundWomanPath;

        if(roleSex == eSex.None)
        {
            if (!string.IsNullOrEmpty(sManSoundPath))
            {
                GameFramework.SoundManager.Instance.PlayVoiceSound(GameFramework.AppConst.SoundRootPath + sManSoundPath, CONFIG_Sound.SoundPriority.SoundType.MM_OR_PLOT_SOUND, true);
            }
            else if (!string.IsNullOrEmpty(sWomanSoundPath))
            {
                GameFramework.SoundManager.Instance.PlayVoiceSound(GameFramework.AppConst.SoundRootPath + sWomanSoundPath, CONFIG_Sound.SoundPriority.SoundType.MM_OR_PLOT_SOUND, true);
            }
        }
        else if(roleSex == eSex.men)
        {
            if (!string.IsNullOrEmpty(sManSoundPath))
            {
                GameFramework.SoundManager.Instance.PlayVoiceSound(GameFramework.AppConst.SoundRootPath + sManSoundPath, CONFIG_Sound.SoundPriority.SoundType.MM_OR_PLOT_SOUND, true);
            }
        }
        else if(roleSex == eSex.women)
        {
            if (!string.IsNullOrEmpty(sWomanSoundPath))
            {
                GameFramework.SoundManager.Instance.PlayVoiceSound(GameFramework.AppConst.SoundRootPath + sWomanSoundPath, CONFIG_Sound.SoundPriority.SoundType.MM_OR_PLOT_SOUND, true);
            }
        }
    }

    // 支持外界调用
    public void SetClickAction(Action action)
    {
        clickAction = action;
    }

}
