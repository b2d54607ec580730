/*
 * Keeps one scene model per player id and drives its look, movement, chat bubbles and the camera
 * grey effect. newInstance sets the enter point, and InitAfterSceceLoad must run next, because
 * Add, Move and PopSay use the model parent, camera and UI pools it sets up. Add takes player data
 * from SaloonPlayerHolder by the position's id, builds the model, places and turns it, then
 * registers it in dicModels and the unit UI pool. Remove, Move and PopSay act only on ids already
 * in dicModels, and the main role's model is built differently and never removed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景内容管理类
/// </summary>
public class SaloonBox
{
    /// <summary>
    /// Move divides the walk distance by this to get the tween duration, so a 12-unit walk takes 2
    /// (12 / 6).
    /// </summary>
    private const float modelMoveSpeed = 6;
    private const string pathFxEntrance = "Assets/Effect/Prefab/Common/entrance.prefab";
    private const string pathFxRoleCircle = "Assets/Effect/Prefab/Common/roleCircle.prefab";

    /// <summary>
    /// Keyed by player id; there is at most one model per id because Add returns early on a known
    /// id.
    /// </summary>
    private Dictionary<string, GameObject> dicModels = new Dictionary<string, GameObject>();
    private SaloonUnitUIPool unitUIPool;
    private SaloonPopSayItemPool popSayItemPool;
    /// <summary>
    /// Set once in newInstance and only handed out by GetEnterPoint.
    /// </summary>
    private SaloonPosition enterPoint;

    GameObject modelParent;
    private Camera mainCamera;

    public static SaloonBox newInstance()
    {
        SaloonBox saloonBox = new SaloonBox();
        saloonBox.enterPoint = SaloonEnterPoint.NewPoint();
        return saloonBox;
    }

    public void InitAfterSceceLoad(Camera mainCameraP, GameObject unitParentNode, GameObject unitUIParentNode)
    {
        GameObject uiNode = unitUIParentNode;
        // Models are parented under the child named "Models"; if that child is absent, FindChild
        // returns null and reading .gameObject throws.
        GameObject modelNode = unitParentNode.transform.FindChild("Models").gameObject;
        this.mainCamera = mainCameraP;
        this.modelParent = modelNode;
        //初始化unitui pool
        this.unitUIPool = new SaloonUnitUIPool(uiNode);

        //初始化弹窗对象pool
        this.popSayItemPool = new SaloonPopSayItemPool(uiNode);

    }


    public void Add(SaloonPosition saloonPosition)
    {
        // Skips a repeat add, so the dictionary Add at the end never sees a duplicate key.
        if (dicModels.ContainsKey(saloonPosition.Id))
        {
            return;
        }
        float px = saloonPosition.Px;
        float pz = saloonPosition.Pz;
        string userId = saloonPosition.Id;
        // A position with no SaloonPlayer is dropped, including one whose entry SaloonPlayerHolder
        // set to null on removal, and a later call can add it again.
        SaloonPlayer player = SaloonPlayerHolder.Instance.Get(userId);
        if(player == null)
        {
            return;
        }
        GameObject model = null;
        //创建模型
        if (NSGameData.GameData.MainRole.UUID.Equals(saloonPosition.Id))
        {
            //当前角色不创建宠物等
            model = RoleMgr.PlayerModel(modelParent);
            GameObject fx = GameFramework.UIPoolManager.Instance.GetUIPrefab(pathFxRoleCircle, ViewID.WB_BattleView);
            fx.transform.parent = model.transform;
            fx.transform.localPosition = Vector3.zero;
            fx.transform.localRotation = Quaternion.identity;
            fx.transform.localScale = Vector3.one;
        }
        else
        {
            model = ModelCreater.CreateRoleAndPetModelWithDefault(
                player.PlayerFashion.ToFashionUsed(),
                player.ModelId,
                modelParent,
                (eCareerType)player.Career,
                (eSex) player.Sex,
                ViewID.GCompPrepareView
                );
            
            ModelCreater.CreateMagicModel(model, player.Magic.ModelId);            
        }

        // The shadow hangs under "bind_root" when the model has one, else under the model root.
        GameObject bindNode = model.FindCom ("bind_root");
        bindNode = bindNode ?? model;
        model.AddComponent <TweenPositionCustom>();

        //角色阴影
        var shadowPrefab = GameFramework.UIPoolManager.Instance.GetUIPrefab("Assets/Effect/Prefab/Common/shadow.prefab", ViewID.WB_BattleView);
        var shadowParent = bindNode.transform;
        shadowPrefab.transform.parent = shadowParent;
        shadowPrefab.transform.localPosition = Vector3.zero;

        model.GetComponent<Animator>().Play("mainstand");
        // Height stays 0 and only x and z come from the position, e.g. Px 3 and Pz -2 give (3, 0,
        // -2).
        Vector3 position = Vector3.zero;
        position.x = px;
        position.z = pz;
        model.transform.position = position;

        //入场特效
        GameObject entranceFx = GameFramework.UIPoolManager.Instance.GetUIPrefab(pathFxEntrance, ViewID.WB_BattleView);
        entranceFx.transform.rotation = Quaternion.identity;
        entranceFx.transform.localScale = Vector3.one;
        entranceFx.transform.position = position;


        //让模型看向camera , 这种做法还行
        Vector3 worldPos = mainCamera.transform.position;
        // Flattening the camera position to the model's height makes LookAt turn the model only
        // around its vertical axis.
        worldPos.y = model.transform.position.y;
        model.transform.LookAt(worldPos);

        //ui显示的部分
        this.unitUIPool.Add(player, model);

        // Registered last, so if a step above throws, the id stays absent and a later Add tries
        // again.
        this.dicModels.Add(player.Id, model);
    }

    public void Remove(string id)
    {
        //自己是不会remove的
        if (id.Equals(NSGameData.GameData.MainRole.UUID))
        {
            return;
        }

        if (this.dicModels.ContainsKey(id))
        {
            GameObject gameObject = this.dicModels[id];
            // Destroying the model also removes the circle effect and shadow parented under it;
            // the unit UI is dropped separately below.
            GameObject.Destroy(gameObject);
            this.dicModels.Remove(id);
            //删除ui
            this.unitUIPool.Delete(id);
        }
    }

    public void Move(string userId, Vector3 pos)
    {
        if (this.dicModels.ContainsKey(userId))
        {
            // Unknown ids are ignored.
            this.Move(this.dicModels[userId], pos);
        }
    }

    private void Move(GameObject model, Vector3 pos)
    {
        // Restarts the run clip from time 0 so each new move begins the cycle again.
        model.GetComponent<Animator>().Play("run", 0, 0);
        model.transform.LookAt(pos);

        float distance = Vector3.Distance(model.transform.position, pos);
        var tweenD = model.GetComponent<TweenPositionCustom>();
        // The callback handed to the tween switches the model back to the idle clip.
        tweenD.MoveTo(pos, distance / modelMoveSpeed, () =>
        {
            model.GetComponent<Animator>().Play("mainstand", 0, 0);
        }, true);
    }

    public void DoGray(bool beGray)
    {
        // Maps the flag to a grey amount of 1 or 0 for the camera effect.
        float gray = 0;

        if (beGray)
        {
            gray = 1;
        }
        else
        {
            gray = 0; ;
        }
        CameraEffectManager.Instance.AddCameraGrayEffect(this.mainCamera.transform, gray);
    }

    /// <summary>
    /// 弹文本
    /// </summary>
    /// <param name="id"></param>
    /// <param name="msgData"></param>
    public void PopSay(string id, ChatService.ChatMessageData msgData)
    {
        if(this.dicModels.ContainsKey(id))
        {
            // Bubbles appear only for players whose model exists, and the model is passed to the
            // pool with the message.
            this.popSayItemPool.AddPopSayItem(id, this.dicModels[id], msgData);
        }
    }

    /// <summary>
    /// 获取进入点位置
    /// </summary>
    /// <returns></returns>
    public SaloonPosition GetEnterPoint()
    {
        return this.enterPoint;
    }
}
