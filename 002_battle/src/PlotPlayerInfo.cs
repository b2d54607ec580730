/*
 * Holds a plot player's model object, model id, position id and player type.
 */
using UnityEngine;

public class PlotPlayerInfo
{
    public GameObject playerModel;

    public string playerModelId;

    public string positionId;

    public BattleCommon.ePlayerType playType;

    public PlotPlayerInfo()
    {
    }
}
