/*
 * Drives one chapter entry in a world-map chapter list. Awake caches the child widgets and wires
 * two clicks: the background to chapter selection and the reward box to the chapter box view.
 * ShowItem then binds a WorldMapCfg and its star count and starts a coroutine that first forces
 * the locked look. If the map is open, the coroutine may play a one-time unlock animation,
 * remembered in PlayerPrefs, before switching to the unlocked look with reward or reach markers.
 * Every handler and display step reads curCfg, so ShowItem must run before the entry is shown or
 * clicked.
 */
using System.Collections;
using UnityEngine;

public class CopyPartChapterSelect : MonoBehaviour
{
    private const string LOCK_BG_NAME = "ChapterNotUncok";
    private const string SELECT_BG_NAME = "ChapterSelected";
    private const string UNSELECT_BG_NAME = "ChapterClearance";

    private WorldMapCfg curCfg;

    private UILabel chapterName;
    private UILabel starNum;
    private int curStarNum;
    private GameObject reachObject;
    private GameObject rewardBox;
    private GameObject rewardObject;
    private GameObject lockObject;
    private UILabel lockChapterName;
    private UISprite chapterBG;

    /// <summary>
    /// Set by ShowReachState when any reward entry has gift state 0. ShowBox reads it to choose the
    /// can or cannot box variant, so ShowReachState must run first.
    /// </summary>
    private bool canGet;
    private Animator lockAnim;

    void Awake()
    {
        chapterName = gameObject.FindThenScript<UILabel>("name");
        starNum = gameObject.FindThenScript<UILabel>("reward/starCount/starCount");
        reachObject = gameObject.FindCom("reach");
        reachObject.SetActive(false);
        rewardBox = gameObject.FindCom("reward/box");
        rewardObject = gameObject.FindCom("reward");
        lockObject = gameObject.FindCom("lock");
        lockChapterName = lockObject.FindThenScript<UILabel>("name");
        lockChapterName.color = Color.gray;
        chapterBG = gameObject.FindThenScript<UISprite>("bg");
        lockAnim = lockObject.GetComponent<Animator>();


		UIEventListener.Get(gameObject.FindCom("bg")).onClick = (go) =>
		{
		    MainCopyLogic.ClickChapterSelect(curCfg);
		};
        UIEventListener.Get(rewardBox).onClick = (go) =>
        {
            CopyChapterBoxLogic.Show(curCfg);
        };
    }

    public void ShowItem(WorldMapCfg worldMap, bool select)
    {
        this.curCfg = worldMap;
        curStarNum = CopyDataMgr.Instance.GetCountStar(curCfg);

        ShowView(select);
    }

    IEnumerator ShowSelectState(bool select)
    {
        // The Animator is stopped and every widget is reset to the locked look. A map that is not
        // open keeps this look when the coroutine ends.
        lockAnim.enabled = false;
        SetLockState();

        if (CopyDataMgr.Instance.IsOpenMap(curCfg))
        {
            // The key joins the main role UUID and the map id, so the unlock animation is
            // remembered per role and per map across sessions. It is written before the waits, so
            // leaving during the animation does not replay it.
            string prefsKey = NSGameData.GameData.MainRole.UUID + "_" + curCfg.id;
            bool haveKey = PlayerPrefs.HasKey(prefsKey);
            int mark = PlayerPrefs.GetInt(prefsKey);
            if (!haveKey && mark != 1)
            {
                bool startMap = CopyDataMgr.Instance.IsOpenMap(curCfg.id);
                bool showStartMapAnimation = AnimationShowed(curCfg.id, 1);
                // The animation plays only when the map is open by id, AnimationShowed reports
                // type 1 as not yet shown, and the id is neither 1001 nor 1002.
                if (startMap && !showStartMapAnimation && curCfg.id != 1001 && curCfg.id != 1002)
                {
                    PlayerPrefs.SetInt(prefsKey, 1);
                    yield return new WaitForSeconds(1);
                    lockAnim.enabled = true;
                    // Turning the lock object off and on after enabling the Animator makes it play
                    // from its default state. The 2 second wait lets the animation run before the
                    // lock is hidden.
                    lockObject.SetActive(false);
                    lockObject.SetActive(true);
                    yield return new WaitForSeconds(2);
                }
            }
            
            lockObject.SetActive(false);
            chapterName.gameObject.SetActive(true);
            ShowReachState();
            rewardObject.SetActive(true);
            if (select)
            {
                SetBGName(SELECT_BG_NAME);
                SetLabelColor(Color.black);
            }
            else
            {
                SetBGName(UNSELECT_BG_NAME);
                SetLabelColor(Color.white);
            }
        }
        yield return null;
  
    }

    void SetLockState()
    {
        lockObject.SetActive(true);
        chapterName.gameObject.SetActive(false);
        reachObject.SetActive(false);
        rewardObject.SetActive(false);
        SetBGName(LOCK_BG_NAME);
    }

    /// <summary>
    /// Compares mapID with the last shown map id and state stored for its level type: 0 reads the
    /// normal fields and 1 the elite ones. A lower id counts as shown and a higher id as not shown;
    /// the stored id itself compares animationType with the stored state. With stored id 1005 and
    /// state 1, map 1004 gives true, 1006 gives false, and 1005 with type 1 gives true. No stored
    /// state gives false, and an unknown level type logs and returns true, which suppresses the
    /// animation.
    /// </summary>
    bool AnimationShowed(int mapID, int animationType)
    {
        MapAnimationState mapAnimationState = NSGameData.GameData.GetUserGameDataByDataHolder().MapAnimationState;
        if (mapAnimationState == null)
        {
            return false;
        }

        WorldMapCfg worldCfg = WorldMapCfgHelper.Instance.GetCfg(mapID);

        int lastTimeHasShowMapId = 0;
        int lastAnimationState = 0;

        if (worldCfg.levelType == 0)
        {
            lastTimeHasShowMapId = mapAnimationState.normalMapId;
            lastAnimationState = mapAnimationState.normalAnimState;
        }
        else if (worldCfg.levelType == 1)
        {
            lastTimeHasShowMapId = mapAnimationState.eliteMapId;
            lastAnimationState = mapAnimationState.eliteAnimState;
        }
        else
        {
            GameDebug.LogError(string.Format("未定义类型,mapId:{0}, animState:{1}", mapID, animationType));
            return true;
        }

        if (mapID < lastTimeHasShowMapId)
        {
            return true;
        }
        if (mapID > lastTimeHasShowMapId)
        {
            return false;
        }

        return (animationType <= lastAnimationState) ? true : false;
    }

    private void SetBGName(string str)
    {
        chapterBG.spriteName = str;
        chapterBG.MakePixelPerfect();
    }

    private void SetLabelColor(Color color)
    {
        chapterName.color = color;
        starNum.color = color;
    }

    private void ShowView(bool select)
    {
        chapterName.text = curCfg.name;
        lockChapterName.text = curCfg.name;
        // Shows the earned stars over the last threshold in rewardStarList, for example 12/30. An
        // empty list throws here.
        starNum.text = curStarNum + "/" + curCfg.rewardStarList[curCfg.rewardStarList.Count - 1];

        StartCoroutine(ShowSelectState(select));
    }

    /// <summary>
    /// Checks reward entries 1 to Count by gift state. If every entry is in state 2, the box is
    /// hidden and the reach marker shown; otherwise SetRewardState decides.
    /// </summary>
    void ShowReachState()
    {
        MapRecord mapRecord = CopyDataMgr.Instance.GetMapRecord(curCfg.id);
        canGet = false;
        bool isAllReward = true;
        for (int i = 0; i < curCfg.rewardStarList.Count; i++)
        {
            int state = CopyDataMgr.Instance.GetStateGift(curCfg, i + 1);
            if (state != 2)
            {
                isAllReward = false;
            }
            if (state == 0)
            {
                canGet = true;
            }
        }
        if (isAllReward)
        {
            rewardBox.SetActive(false);
            reachObject.SetActive(true);
        }
        else
        {
            SetRewardState();
        }
    }

    void SetRewardState()
    {
        // With no reward configured, the box stays hidden and the reach marker shows only when the
        // stars equal the last threshold. A negative rewardNumber changes neither widget.
        if (curCfg.rewardNumber == 0)
        {
            rewardBox.SetActive(false);
            if (curStarNum == curCfg.rewardStarList[curCfg.rewardStarList.Count - 1])
            {
                reachObject.SetActive(true);
            }
            else
            {
                reachObject.SetActive(false);
            }
        }
        else if (curCfg.rewardNumber > 0)
        {
            rewardBox.SetActive(true);
            ShowBox();
            reachObject.SetActive(false);
        }
    }

    void ShowBox()
    {
        if (canGet)
        {
            rewardBox.FindCom("can").SetActive(true);
            rewardBox.FindCom("cannot").SetActive(false);
        }
        else
        {
            rewardBox.FindCom("can").SetActive(false);
            rewardBox.FindCom("cannot").SetActive(true);
        }
    }
}
