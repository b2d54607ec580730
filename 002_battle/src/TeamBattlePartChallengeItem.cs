/*
 * Renders one slot of the team challenge main screen. The slot is either an empty slot with an
 * invite button or a member card with name, level, captain mark or remove button, star row and a
 * 3D model dressed in the member's fashion wing and pet. ShowItem sets every part and stores the
 * member data that the click handlers read. The icon opens another player's details, or the
 * player's own formation screen. The remove button asks for confirmation and sends a kick request.
 * The invite button requests the friend list, then the group data, then opens the invite view. The
 * loaded model is owned by this slot: AddRoleModel replaces it and OnDestroy destroys it.
 */
using GameFramework;
using System;
using System.Collections;
using System.Collections.Generic;
using teamBattle;
using UnityEngine;
using UIEventSystem;

/// <summary>
/// 群英挑战主界面的队员条目
/// </summary>
public class TeamBattlePartChallengeItem : MonoBehaviour
{  
    #region Path
    UILabel m_PlayerLv;                                             //队长等级
    UILabel m_PlayerName;                                           //队长姓名
    UISprite m_CaptainMark;                                         //队长标记
    GameObject m_RemoveBtn;                                         //移除按钮
    GameObject m_AddBtn;                                            //邀请按钮
    #endregion

    StaticMemberTeamInfo m_CurTeamInfo;                             //当前条目显示的数据
    string m_CurHardID;
    int m_CurWaveNum;
    string m_CurTeamID;

    GameObject m_WaitPlayer;                                        //正在等待玩家
    GameObject m_RoleInfoObj;                                       //role内容

    UIWidget m_RoleIcon;                                            //icon按钮
    GameObject m_RoleModel;                                        //rma model
    UITable m_StarTable;                                           //星星栏

    UIWidget m_ModelShowWidget;                                     //显示model的widget

    void Awake()
    {
        var obj = this.gameObject;

        m_WaitPlayer = obj.FindCom("Wait");
        m_RoleInfoObj = obj.FindCom("PlayerInfo");

        m_PlayerName = obj.FindThenScript<UILabel>("PlayerInfo/Name");
        m_PlayerLv = obj.FindThenScript<UILabel>("PlayerInfo/Level");
        m_CaptainMark = obj.FindThenScript<UISprite>("Captain");
        m_RemoveBtn = obj.FindCom("Close");
        m_AddBtn = obj.FindCom("Invitation");

        m_RoleIcon = obj.FindThenScript<UIWidget>("icon");

        m_StarTable = obj.FindThenScript<UITable>("PlayerInfo/Table");

        // UITexture derives from UIWidget, so the background texture serves as the widget the
        // model is placed against.
        m_ModelShowWidget = transform.Find("Bg").GetComponent<UITexture>();

        UIEventListener.Get(m_RemoveBtn).onClick = (GameObject a) => { this.OnClickRemove(); };
        UIEventListener.Get(m_AddBtn).onClick = (GameObject a) => { this.OnClickAdd(); };
        UIEventListener.Get(m_RoleIcon.gameObject).onClick = (GameObject a) => { this.OnClickIcon(); };

    }

    void OnClickIcon()
    {
        // Empty slots have no member data, so clicks on them are ignored.
        if (m_CurTeamInfo == null)
        {
            return;
        }

        string userId = NSGameData.GameData.MainRole.UserId;

        if (m_CurTeamInfo.UserID != userId)
        {
            TeamBattlePlayerLogic.Show(m_CurTeamInfo);
        }
        else
        { 
            CopyCfg temp = new CopyCfg();
            // The player's own slot opens the formation screen with a fresh, empty CopyCfg.
            TeamBattleEmbattleLogic.ShowView(temp);//跳转编队界面
        }
    }

    void OnClickRemove()
    {
        // The prompt puts the member's name between config texts 972 and 973. ShowItem shows the
        // remove button only to the leader, and only on other members' slots.
        UIMsgBox box_view = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("972").Text + m_CurTeamInfo.UserStaticTeam.PlayerName + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("973").Text, null, eMsgBoxType.MB_YESNO);
        box_view.SetRightBtnClickedDelegate((GameObject a) =>
        {
            UIManager.Instance.CloseView(box_view);

            teamBattle.TeamBattleReqMsg temp = new teamBattle.TeamBattleReqMsg();
            temp.reqType = teamBattle.TBRequestType.KICK_OFF_MEMBER;
            temp.userID = m_CurTeamInfo.UserID;
            temp.teamID = TBTeamItemHolder.Instance.get().TeamID;


            // On success only a config text is logged; the slot itself is not changed here.
            NetMsg_TeamBatlle.SendKickPlayer(temp,
                ()=> 
                {
                    GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("974").Text);
                }
            );
        }
        );
    }

    void OnClickAdd()
    {
        var team = TBTeamItemHolder.Instance.get();

        string userId = NSGameData.GameData.MainRole.UserId;

        // The log happens only for non-leaders; OnClickInvite is called in both cases.
        if (team.LeaderID != userId)
        {
            GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("976").Text);
        }

        OnClickInvite();
    }

    /// <summary>
    /// 显示玩家数据
    /// </summary>
    /// <param name="data">比武中心的玩家数据(字段多)，为null时，则表示条目显示为邀请框格式</param>
    public void ShowItem(StaticMemberTeamInfo data, string hardId, int wave, string teamid)
    {

        m_CurTeamID = teamid;
        m_CurHardID = hardId;
        m_CurWaveNum = wave;
        m_CurTeamInfo = data;

        // Every part is hidden first, so a reused slot keeps nothing from the member it showed
        // before.
        m_RemoveBtn.SetActive(false);
        m_AddBtn.SetActive(false);
        m_CaptainMark.gameObject.SetActive(false);
        m_RoleInfoObj.SetActive(false);
        m_WaitPlayer.SetActive(false);

        if (data == null)
        {
            m_AddBtn.SetActive(true);
            m_WaitPlayer.SetActive(true);
            // Hiding the icon on an empty slot also removes the OnClickIcon route for it.
            m_RoleIcon.gameObject.SetActive(false);
            return;
        }
        m_RoleIcon.gameObject.SetActive(true);

        m_RoleInfoObj.SetActive(true);
        m_PlayerName.text = data.UserStaticTeam.PlayerName;
        m_PlayerLv.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + data.UserStaticTeam.Player.Level;

        string userId = NSGameData.GameData.MainRole.UserId;
        var team = TBTeamItemHolder.Instance.get();

        // When the viewer leads, their own slot shows the captain mark and every other slot shows
        // a remove button. When the viewer does not lead, only the leader's slot shows the mark.
        if (team.LeaderID == userId)
        {
            if (m_CurTeamInfo.UserID == userId)
            {
                m_CaptainMark.gameObject.SetActive(true);
            }
            else
            {
                m_RemoveBtn.SetActive(true);
            }
        }
        else if (m_CurTeamInfo.UserID == team.LeaderID)
        {
            m_CaptainMark.gameObject.SetActive(true);//队长标志
        }

        //添加模型显示
        AddRoleModel(m_CurTeamInfo.UserStaticTeam.Player.ModeId);
        if(null != m_RoleModel)
        {
            m_RoleModel.GetComponent<Animator>().Play("stand");
        }
        // The same star level is passed for both star arguments.
        PartStar.UpdateStarShow(m_StarTable, data.UserStaticTeam.Player.StarLevel, data.UserStaticTeam.Player.StarLevel, EStarSizeType.STAR_LARGE);
    }

    private int GetSuitModelId(int defaultValue)
    {
        var suit = m_CurTeamInfo.FashionUsing;

        if (suit == null)
        {
            return defaultValue;
        }

        GameDebug.Log(string.Format("玩家{0}的时装信息为 Career：{1}  ，gender：{2}  ，suitId：{3} ，wingId：{4}  ，petId：{5}  ",
            m_CurTeamInfo.UserStaticTeam.PlayerName,suit.Career,suit.Gender,suit.SuitId,suit.WingId,suit.PetId));

        var suitConfig = CONFIG_fashion.FashionCommonCfg.GetByKey(suit.SuitId);

        if (suitConfig == null)
        {
            return defaultValue;
        }

        // A suit whose config gives no model for this career and gender returns 0 here, so the
        // member's own model id is used instead.
        int modelId = suitConfig == null ? 0 : suitConfig.GetModelID((eCareerType)suit.Career, (eSex)suit.Gender);
        if (modelId > 0)
        {
            return modelId;
        }
        else
        {
            return defaultValue;
        }
    }

    private void AddWing(GameObject model)
    {
        var suit = m_CurTeamInfo.FashionUsing;

        if (suit == null)
        {
            return;
        }

        // A WingId of 0 means no wing, so nothing is attached.
        if (suit.WingId == 0)
        {
            return;
        }

        // The member's fashion fields are copied into a FashionUsed record, the form ModelCreater
        // takes.
        FashionService.FashionUsed fu = new FashionService.FashionUsed();
        fu.WingId = suit.WingId;
        fu.career = suit.Career;
        fu.gender = suit.Gender;
        fu.PetId = suit.PetId;
        fu.SuitId = suit.SuitId;

        ModelCreater.CreateWingFashion(model, fu);
    }

    private void AddPet(GameObject model)
    {
        var suit = m_CurTeamInfo.FashionUsing;

        FashionService.FashionUsed fu = new FashionService.FashionUsed();

        if (suit == null)
        {
            return;
        }

        // A PetId of 0 means no pet.
        if (suit.PetId == 0)
        {
            return;
        }

        fu.WingId = suit.WingId;
        fu.career = suit.Career;
        fu.gender = suit.Gender;
        fu.PetId = suit.PetId;
        fu.SuitId = suit.SuitId;


        ModelCreater.CreatePet(fu, model, ViewID.UI_TeamBattleTeamView);

    }

    private void AddRoleModel( int modelId)
    {
        // The previous model is destroyed before the new one loads, so each slot holds only one
        // model.
        DeleteAllChild();

        // Stopping coroutines cancels any pending SetModel for the old model, which would
        // otherwise touch a destroyed object after its delay.
        StopAllCoroutines();

        // The prefab path is built from the resolved model id, so a suit model replaces the base
        // model.
        GameObject delObj = AssetManager.Instance.LoadRes("Assets/Model/Charactor/Prefab/" + GetSuitModelId(modelId) + ".prefab", typeof(GameObject), false) as GameObject;
        m_RoleModel = delObj;

        //加载翅膀
        AddWing(m_RoleModel);

        //加载宠物
        AddPet(m_RoleModel);

        // Placement runs as a coroutine so the animation can start after a short wait.
        StartCoroutine(SetModel(m_RoleModel));
    }

    /// <summary>
    /// 设置模型在Slot
    /// </summary>
    /// <param name="obj">模型</param>
    private IEnumerator SetModel(GameObject obj)
    {
        Transform t = obj.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;

        // The transform is reset before parenting, then the model is placed under the icon and
        // tied to the background widget through UIEffectToWidget.
        obj.transform.SetParent(m_RoleIcon.transform);
        UIEffectToWidget widgetSc = obj.ReuseOrAdd<UIEffectToWidget>();
        widgetSc.parentWidget = m_ModelShowWidget;
        widgetSc.needClip = false;
        obj.transform.localScale = new Vector3(1f, 1f, 1f) * 150f;
        obj.transform.localPosition = new Vector3(0f, -120f, 1000f);
        obj.transform.eulerAngles = new Vector3(0f, 60f, 0f);

        int layer = LayerMask.NameToLayer("UI");
        // Moves the model and all its children to the UI layer.
        MagicUtil.SetAllChildLayer(layer, obj);
        // After half a second the stand animation is played again.
        yield return new WaitForSeconds(0.5f);
        Animator anim =  obj.GetComponent<Animator>();
        anim.Play("stand", 10);
        yield return 0;
    }

    private void DeleteAllChild()
    {

        if (null != m_RoleModel)
            GameObject.Destroy(m_RoleModel);
        // The field is cleared even when nothing was destroyed, so the check in ShowItem skips a
        // model that is gone.
        m_RoleModel = null;
    }

    void OnClickInvite()
    {
        //显示一个面板，可以让他选择一个队友，去进行邀请组队
        FriendService.FriendRequest request = new FriendService.FriendRequest();
        // A LIST request loads the friend list; its response feeds the invite view.
        request.requestType = FriendService.EFriendRequestType.LIST;

        System.Action<int, int, FriendService.FriendResponse> response =
            (int arg1, int arg2, FriendService.FriendResponse recvMsg) =>
            {
                // The group request runs between the friend response and the invite view, so the
                // invite view opens only after both replies arrive.
                ShowGroupView(()=> 
                {
                    // The invite view gets the friend list together with the difficulty and team
                    // ids stored by ShowItem.
                    TeamBattleInviteLogic.Show(recvMsg.list, m_CurHardID, m_CurTeamID); 
                }
                );
            }
            ;
        RequestSender.SendMessage<FriendService.FriendRequest, FriendService.FriendResponse>
            (MsgDef.Command.FRIEND_LOGIC, request, response, null, false);
    }

    public void ShowGroupView(System.Action callback = null)
    {
        Action<int, int, groupproto.GroupPersonalCommonRspMsg> personalMemberListResponse =
            (int arg1, int arg2, groupproto.GroupPersonalCommonRspMsg resp) =>
            {
                if (resp.isSuccess)
                {
                }
                else
                {
                    // A failed group reply only logs config text 746.
                    GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("746").Text);
                }
                // The callback runs whether or not the group request succeeded.
                if (callback != null)
                {
                    callback();
                }

            }
            ;

        // The request is built with the RECCOMMENDCOUNT type.
        groupproto.GroupPersonalCommonReqMsg message = NetMsg_GroupPersonal.getCommonReqMsg(groupproto.RequestType.RECCOMMENDCOUNT);

        RequestSender.SendMessage<groupproto.GroupPersonalCommonReqMsg, groupproto.GroupPersonalCommonRspMsg>
            (MsgDef.Command.GROUP_MSG, message, personalMemberListResponse, null, false);
    }

    void OnDestroy()
    {
        // Destroys the model when the slot is destroyed.
        this.DeleteAllChild();
    }
}
