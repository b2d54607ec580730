/*
 * Holds the prepare scene's shared state: player positions and base info keyed by player id, the
 * UI and 3D cameras that items use to place labels over models, and a flag that GroupPrepareHolder
 * checks before applying syncs.
 */
using System.Collections.Generic;
using UnityEngine;
using groupCompetition;

public class PositionInfo
{
	public float px;
	public float py;
}
public class GroupPrepaerDataMgr {
	public Dictionary<string,PositionInfo> playerPosition = new Dictionary<string,PositionInfo>();
	public Dictionary<string,PlayerBaseInfo> playerData = new Dictionary<string, PlayerBaseInfo>();

	public Camera cameraUI;
	public Camera camera3D;
    public bool isInGroupPrepareScene;
    private static GroupPrepaerDataMgr m_Instance;

    public static GroupPrepaerDataMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new GroupPrepaerDataMgr();
            }
            return m_Instance;
        }


    }

    public void ClearData()
    {
        playerData.Clear();
        playerPosition.Clear();
    }
}
