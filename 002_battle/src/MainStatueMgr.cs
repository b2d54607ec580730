/*
 * Keeps two maps for main-view statues: the default statue objects by career type, and the player
 * statues created, by game object. A player statue is built from a worship record as a role model
 * under the old statue's parent. It copies the old statue's local transform, is named CareerGo and
 * has its box collider disabled. Clearing turns each collider back on, returns each object to the
 * model pool and starts a new map.
 */
using FRP;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 管理主界面人雕像
/// </summary>
public class MainStatueMgr
{

    /// <summary>
    /// The name given to every player statue that is created; code elsewhere compares object names
    /// against it.
    /// </summary>
    public const string CAREER_GO_NAME = "CareerGo";

    /// <summary>
    /// 默认雕像列表
    /// </summary>
    private Dictionary<eCareerType, GameObject> defaultStatueList = new Dictionary<eCareerType, GameObject>();

    /// <summary>
    /// 玩家雕像列表
    /// </summary>
    private Dictionary<GameObject, eCareerType> playerStatueList = new Dictionary<GameObject, eCareerType>();

    public MainStatueMgr()
    {
        defaultStatueList = new Dictionary<eCareerType, GameObject>();
    }

    /// <summary>
    /// 默认雕像列表添加雕像
    /// </summary>
    public void AddElementtoStatueList(eCareerType type, GameObject obj)
    {
        // A repeated career type replaces the object stored for it.
        if (defaultStatueList.ContainsKey(type))
        {

            defaultStatueList[type] = obj;
        }
        else
        {
            defaultStatueList.Add(type, obj);
        }
    }

    public void UpdateStatue()
    {

    }

    /// <summary>
    /// 创建玩家雕像
    /// </summary>
    private void SetPlayerStatue(WorshipService.WorshipInfo info, GameObject oldGo)
    {
        FashionService.FashionUsed fashion = info.fashionUsage;

        GameObject go = ModelCreater.CreateRoleAndPetModelWithDefault(fashion, info.modelId, oldGo.transform.parent.gameObject, (eCareerType)info.career, (eSex)info.sex, ViewID.MainView);
        // If model creation fails, nothing is recorded.
        if (go == null)
            return;

        go.name = CAREER_GO_NAME;
        go.transform.localPosition = oldGo.transform.localPosition;
        go.transform.localEulerAngles = oldGo.transform.localEulerAngles;
        go.transform.localScale = oldGo.transform.localScale;

        // Dictionary.Add throws if the same object is added twice.
        playerStatueList.Add(go, (eCareerType)info.career);

        BoxCollider boxCollider = go.FindThenScript<BoxCollider>();
        boxCollider.enabled = false;
    }

    /// <summary>
    /// 清空所有雕像
    /// </summary>
    public void ClearPlayerStatue()
    {
        foreach (var kvp in playerStatueList)
        {
            // Entries whose object has already been destroyed are skipped.
            if (kvp.Key == null) continue;
            BoxCollider collider = kvp.Key.GetComponent<BoxCollider>();
            // The collider is turned back on before the object goes back to the pool.
            collider.enabled = true;
            GameFramework.Pools.DeleteFromModelPool(kvp.Key);
        }
        playerStatueList = new Dictionary<GameObject, eCareerType>();
    }
}
