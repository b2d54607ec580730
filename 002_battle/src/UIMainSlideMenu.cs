/*
 * Drives the main screen's slide-out right-hand menu through a lazily created singleton.
 * UpdateWithObj must run first: it binds the buttons and sprites, loads the open and close sounds,
 * and registers red-point callbacks. The pull-down button flips `_isOpen` and plays a scale tween
 * plus alpha tweens, and `bIsPlaying` blocks further toggles until the tween reports it has
 * finished. Red-point updates light each menu button's own HotPoint and are cached per type. The
 * pull-down button shows the combined cached state only while the menu is closed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using GameFramework;
using LuaInterface;
using NSGameData;
using UnityEngine.EventSystems;
using static CONFIG_RedPoint.RedPointMap;
using InterLayer;

public class UIMainSlideMenu
{
    UIButton m_pulldown = null;
    UIButton m_role = null;
    UIButton m_backPack = null;
    UIButton m_task = null;
    UIButton m_daily = null;
    UIButton m_friend = null;

    private Transform tPulldown;
    private UISprite pullDownLace;
    TweenScale tweenScale;
    //缓冲中
    private bool bIsPlaying = false;
    private GameObject rightMainMenu;

    private AudioClip menuOpen;
    private AudioClip menuClose;
    private bool _isOpen = true; // default open state
    private bool mainOpenState = true;
    private bool isMainCity = true;

    private GameObject gameObject;
    private static UIMainSlideMenu _ins;
    public static UIMainSlideMenu Instance
    {
        get
        {
            if (_ins == null)
            {
                _ins = new UIMainSlideMenu();
            }
            return _ins;
        }
    }

    /// <summary>
    /// Must be called before ShowWithState or shrinkMenu, because it sets the object and the sprite
    /// they use. Each call registers the four red-point callbacks again with the given object.
    /// </summary>
    public static void UpdateWithObj(GameObject _gameObject)
    {
        Instance.gameObject = _gameObject;

        Instance.OnBindViewElements(_gameObject);
        //添加红点注册回调
        RedPointManager.Instance.AddRedPointEvent(RedPointType.HOME_WINDOW_HERO, _gameObject, _ins.UpdateHotPoint);
        // Instance on the line above has already created `_ins`, so `_ins` is not null here.
        RedPointManager.Instance.AddRedPointEvent(RedPointType.HOME_WINDOW_TASK, _gameObject, _ins.UpdateHotPoint);
        RedPointManager.Instance.AddRedPointEvent(RedPointType.HOME_WINDOW_DAILY, _gameObject, _ins.UpdateHotPoint);
        RedPointManager.Instance.AddRedPointEvent(RedPointType.HOME_WINDOW_FRIEND, _gameObject, _ins.UpdateHotPoint);
    }

    // show 通用状态
    public static bool ShowWithState(bool isShow, GameObject obj)
    {
        // The obj argument is ignored, and the result is true in every case. Showing the view
        // collapses the menu without animation.
        if (isShow)
        {
            Instance.shrinkMenu();
        }
        return true;
    }

    // 绑定UI元素
    private void OnBindViewElements(GameObject gameObject)
    {
        rightMainMenu = gameObject.FindCom("RightMainMenu").gameObject;
         
        m_pulldown = gameObject.FindThenScript<UIButton>("PullDown/pulldown");

        m_role = rightMainMenu.FindThenScript<UIButton>("role");
        m_backPack = rightMainMenu.FindThenScript<UIButton>("backPack");
        m_task = rightMainMenu.FindThenScript<UIButton>("task");
        m_daily = rightMainMenu.FindThenScript<UIButton>("daily");
        m_friend = rightMainMenu.FindThenScript<UIButton>("friend");

        tPulldown = gameObject.FindCom("PullDown/pulldown").transform;
        // Most entries collapse the menu first, then raise the Entrance event with their view ID,
        // then open their view. The bag and task entries do all of this only when CheckOpenIsTips
        // passes.
        m_pulldown.SetClickEvent(()=>{ ToggleRightMenuPullDown(); });
        m_role.SetClickEvent(()=>{
            shrinkMenu();
            UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.Role);
            RoleListLogic.Show();
        });
        m_backPack.SetClickEvent(()=> { 
            if (OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.BAG))
            {
                shrinkMenu();
                UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.UIItemBag);
                ItemBagLogic.ShowBagView(ItemBag.EItemTypeDef.INVAILD);
            }
        });
        m_task.SetClickEvent(() => {
            if (OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.TASK))
            {
                shrinkMenu();
                UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.Task);
                TaskView.Show();
            }
        });
        m_daily.SetClickEvent(() => {
        });
        m_friend.SetClickEvent(() =>
        {
            shrinkMenu();
            UIFriendLogic.Show();
        });

        // If a clip fails to load, the `as` cast gives null, and playerSound then skips that
        // sound.
        menuClose = AssetManager.Instance.LoadRes("Assets/Sounds/UI/UI_menuclose.mp3", typeof(AudioClip), false) as AudioClip;
        menuOpen = AssetManager.Instance.LoadRes("Assets/Sounds/UI/UI_menuopen.mp3", typeof(AudioClip), false) as AudioClip;

        tweenScale = gameObject.transform.Find("RightMainMenu/RightMainMenuBg").GetComponent<TweenScale>();
        // OnFinished is the only place that clears `bIsPlaying` after a tween has actually
        // started.
        EventDelegate.Add(tweenScale.onFinished, OnFinished);

        pullDownLace = gameObject.transform.Find("PullDown/pulldown/PullDown_Lace").GetComponent<UISprite>();
    }

    /// <summary>
    /// Opens the slider menu.
    /// </summary>
    private void OpenSliderMenu()
    {
        SetPullDownRedPoint();
        // Opening plays the tween in Reverse, and closing (below) plays it Forward.
        PlayerTween(AnimationOrTween.Direction.Reverse);
    }
    /// <summary>
    /// Closes the slider menu.
    /// </summary>
    private void CloseSliderMenu()
    {
        SetPullDownRedPoint();
        PlayerTween(AnimationOrTween.Direction.Forward);
    }

    private void PlayerTween(AnimationOrTween.Direction direction)
    {
        // When the menu is inactive or not yet bound, no tween runs and OnFinished will never
        // fire. Resetting the flag here keeps later toggles from being blocked.
        if (!gameObject.activeInHierarchy || null == tweenScale || null == rightMainMenu)
        {
            bIsPlaying = false;
            return;
        }
        bIsPlaying = true;
        if (direction == AnimationOrTween.Direction.Forward)
        {
            tweenScale.PlayForward();
            playerSound(menuClose);
            // The lace sprite's flip marks the state: Horizontally when closed, Vertically when
            // open. shrinkMenu uses the same closed flip.
            pullDownLace.flip = UIBasicSprite.Flip.Horizontally;
        }
        else
        {
            tweenScale.PlayReverse();
            playerSound(menuOpen);
            pullDownLace.flip = UIBasicSprite.Flip.Vertically;
        }
        PlayTweenAlpha(direction, rightMainMenu.transform);
    }

    /// <summary>
    /// Walks every descendant depth-first, not only the direct children, so nested TweenAlpha
    /// components also play in the same direction.
    /// </summary>
    private void PlayTweenAlpha(AnimationOrTween.Direction direction, Transform parent)
    {
        foreach (Transform sub in parent)
        {
            var tweenAlpha = sub.GetComponent<TweenAlpha>();
            if (tweenAlpha != null)
            {
                Debug.Log("TweenAlpha 对象" + tweenAlpha.gameObject.name);
                if (direction == AnimationOrTween.Direction.Forward)
                {
                    tweenAlpha.PlayForward();
                }
                else
                {
                    tweenAlpha.PlayReverse();
                }
            }
            PlayTweenAlpha(direction, sub);
        }
    }
    private void ToggleRightMenuPullDown()
    {
        bool isForward = true;
        if (bIsPlaying)
            return;

        // XOR with true flips the flag. For example, open (true) becomes false, so CloseSliderMenu
        // runs.
        _isOpen ^= isForward;

        if (_isOpen)
        {
            OpenSliderMenu();
        }
        else
        {
            CloseSliderMenu();
        }
    }
    private void OnFinished()
    {
        bIsPlaying = false;

    }

    private void playerSound(AudioClip clip)
    {
        if (null != clip && SoundManager.Instance.IsEnableEffectSound)
        {
            // The AudioSource is added to the pull-down button the first time it is needed and
            // reused after that.
            AudioSource _audio = m_pulldown.GetComponent<AudioSource>();
            if (_audio == null)
            {
                _audio = m_pulldown.gameObject.AddComponent<AudioSource>();
            }
            _audio.clip = clip;
            _audio.Play();
        }
    }
    #region 红点提示相关
    /// <summary>
    /// Holds the last shown state per red-point type. SetPullDownRedPoint combines these values, so
    /// types that have never been reported do not count.
    /// </summary>
    private Dictionary<RedPointType, bool> m_RedPointCache = new Dictionary<RedPointType, bool>();
    private void UpdateHotPoint(RedPointNode node)
    {
        if (this == null || null == gameObject)
        {
            return;
        }

        // A node type outside the four cases leaves the path empty, so nodeObj is null and the
        // update is dropped.
        string _nodePath = string.Empty;
        switch (node.GetNodeType())
        {
            case RedPointType.HOME_WINDOW_HERO:
                _nodePath = "RightMainMenu/role";
                break;
            case RedPointType.HOME_WINDOW_TASK:
                _nodePath = "RightMainMenu/task";
                break;
            case RedPointType.HOME_WINDOW_DAILY:
                _nodePath = "RightMainMenu/daily";
                break;
            case RedPointType.HOME_WINDOW_FRIEND:
                _nodePath = "RightMainMenu/friend";
                break;
        }

        GameObject nodeObj = !string.IsNullOrEmpty(_nodePath) ? gameObject.FindCom(_nodePath) : null;
        if (nodeObj != null)
        {
            Transform hotPointTransform = nodeObj.transform.Find("HotPoint");
            if (hotPointTransform != null)
            {
                hotPointTransform.gameObject.SetActive(node.IsShow("default"));

                // The cache is updated only when the HotPoint child exists, so a button without
                // one never affects the pull-down dot.
                m_RedPointCache[node.GetNodeType()] = node.IsShow("default");
                SetPullDownRedPoint();
            }
            else
            {
                Debug.LogError(CodeChineseHelper.instance.GetCfg("994").Text + nodeObj.name + "中未找到HotPoint资源");
            }
        }
    }
    /// <summary>
    /// While open, the pull-down dot is hidden because each button shows its own dot. While closed,
    /// the dot shows if any cached type is shown. For example, {HERO: false, TASK: true} gives
    /// true.
    /// </summary>
    private void SetPullDownRedPoint()
    {
        GameObject nodeObj = gameObject.FindCom("PullDown/pulldown/HotPoint");
        if (null != nodeObj)
        {
            //打开时不显示红点
            if (!_isOpen)
            {
                bool state = false;
                foreach (bool nodeState in m_RedPointCache.Values)
                {
                    // Once state becomes true it stays true, which makes this loop a logical OR
                    // over the cached values.
                    state = state ? true : nodeState;
                }
                nodeObj.SetActive(state);
            }
            else
            {
                nodeObj.SetActive(false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Collapses the menu at once by setting the background's y scale to -1, with no tween and no
    /// sound. `bIsPlaying` is left unchanged. Marking the menu closed means the next pull-down
    /// click opens it.
    /// </summary>
    public void shrinkMenu()
    {
        GameObject bg = gameObject.FindCom("RightMainMenu/RightMainMenuBg");
        var dd = bg.transform.localScale;
        dd.y = -1;
        bg.transform.localScale = dd;
        _isOpen = false;
        pullDownLace.flip = UIBasicSprite.Flip.Horizontally;
        SetPullDownRedPoint();
    }
}
