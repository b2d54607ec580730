/*
 * Holds a plot model's scene object, model id, eDirection value and player type.
 */
using UnityEngine;

public class PlotModelInfo
{
    public GameObject modelObject;

    public string modelId;

    public eDirection modelDictionary;

    public BattleCommon.ePlayerType playType;

    public PlotModelInfo()
    {
    }
}
