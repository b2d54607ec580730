/*
 * Builds and drives the row of star-reward boxes for one world map, and opens the gift popup when
 * a box is clicked. InitView creates a MapGiftPartView sized by the map's reward count and hooks
 * every box to RewardBoxCallback. UpdateView refreshes it, SetPosition places it, and Close
 * destroys its root.
 */
using UnityEngine;

public class MapGiftPartLogic
{
    public MapGiftPartView m_MapGiftPartView;
    private WorldMapCfg m_WorldMapCfg;

    public MapGiftPartLogic()
    {
    }

    public MapGiftPartView View
    {
        get
        {
            return m_MapGiftPartView;
        }
    }
    /// <summary>
    /// Returns false when the view cannot be built (zero reward boxes or a prefab that fails to
    /// load); the map config is stored only on success.
    /// </summary>
    public bool InitView(WorldMapCfg worldMapCfg)
    {
        m_MapGiftPartView = new MapGiftPartView();
        if(!m_MapGiftPartView.Init(worldMapCfg.rewardNumber))
        {
            return false;
        }

        m_WorldMapCfg = worldMapCfg;

        m_MapGiftPartView.SetRewardBoxCallback(RewardBoxCallback);

        return true;
    }

    public void UpdateView(WorldMapCfg worldMapCfg)
    {
        if (CSharpFunctionToLua.Check("MapGiftPartLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapGiftPartLogic", "UpdateView", new object[] { worldMapCfg });
            return;
        }
        m_MapGiftPartView.UpdateView(worldMapCfg);
    }


    public void RewardBoxCallback(GameObject go)
    {
        if (CSharpFunctionToLua.Check("MapGiftPartLogic", "RewardBoxCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapGiftPartLogic", "RewardBoxCallback", new object[] { go });
            return;
        }
        // View indices are zero-based, while gift states and MapGiftLogic use one-based box
        // numbers; the first box becomes 1.
        int index = m_MapGiftPartView.GetIndex(go) + 1;
        int giftState = CopyDataMgr.Instance.GetStateGift(m_WorldMapCfg, index);
        // A box in state 2 opens no popup; GetBoxName gives it the second sprite of its pair.
        if(giftState == 2)
        {
            return ;
        }

        MapGiftLogic.ShowView(m_WorldMapCfg, index);
    }

    public void Close()
    {
        if (CSharpFunctionToLua.Check("MapGiftPartLogic", "Close"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapGiftPartLogic", "Close", new object[0]);
            return;
        }
        // Destroys the loaded prefab root; the view must be rebuilt with InitView before further
        // use.
        Object.Destroy(m_MapGiftPartView.GetViewRoot());
        m_MapGiftPartView = null;
    }

    public void SetPosition(Vector2 position)
    {
        m_MapGiftPartView.SetPosition(position);
    }
}
