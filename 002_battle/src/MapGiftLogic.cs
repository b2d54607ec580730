/*
 * Opens the gift popup for one star-reward box of a world map and claims that box from the server.
 * A single, eagerly created instance keeps the map config and one-based box index from the latest
 * ShowView. GetGiftCallback, wired to the popup's button, sends a REQ_GENERAL_STAR_REWARD request
 * with those values. Only an OPEN_BOX result refreshes the copy gift display and shows the box's
 * items in the reward view.
 */
using UnityEngine;
using CopyService;
using CONFIG_RewardInfoCfg;
using System.Collections.Generic;

public class MapGiftLogic
{
    private MapGiftLogic() {}
    /// <summary>
    /// Created when the class loads, so ShowView and CloseView need no setup call.
    /// </summary>
    private static MapGiftLogic m_MapGiftLogic = new MapGiftLogic();

    public static void ShowView(WorldMapCfg worldMapCfg, int index)
    {
        if (CSharpFunctionToLua.Check("MapGiftLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapGiftLogic", "ShowView", new object[] { worldMapCfg, index });
            return;
        }
        m_MapGiftLogic.InitView(worldMapCfg, index);
    }

    public static void CloseView()
    {
        if (CSharpFunctionToLua.Check("MapGiftLogic", "CloseView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapGiftLogic", "CloseView", new object[0]);
            return;
        }
        m_MapGiftLogic.Close();
    }

    MapGiftView m_MapGiftView;

    WorldMapCfg m_WorldMapCfg;
    int m_Index;

    public void InitView(WorldMapCfg worldMapCfg, int index)
    {
        if (CSharpFunctionToLua.Check("MapGiftLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapGiftLogic", "InitView", new object[] { worldMapCfg, index });
            return;
        }
        m_MapGiftView = MapGiftView.Show();

        // The config and index are kept in fields because the button callback reads them later;
        // the view is filled only after that callback is set.
        m_WorldMapCfg = worldMapCfg;
        m_Index = index;

        m_MapGiftView.SetGetGiftDelegate(GetGiftCallback);
        m_MapGiftView.UpdateView(m_WorldMapCfg, ref m_Index);
    }


    public void GetGiftCallback()
    {
        if (CSharpFunctionToLua.Check("MapGiftLogic", "GetGiftCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapGiftLogic", "GetGiftCallback", new object[0]);
            return;
        }
        MsgCopyRequest req = new MsgCopyRequest();
        req.requestType = ERequestType.REQ_GENERAL_STAR_REWARD;
        MapGiftRequest mapGiftRequest = new MapGiftRequest();
        mapGiftRequest.mapId = m_WorldMapCfg.id;
        // One-based box number, matching the numbering produced by MapGiftPartLogic.
        mapGiftRequest.index = m_Index;
        req.mapGiftRequest = mapGiftRequest;

        RequestSender.SendMessage<MsgCopyRequest, MsgCopyResponse>( MsgDef.Command.CMD_EFFECT_COPY,req,  (cmdId, seqId, respMsg)=>
            {
                // Any other result type ends here without refreshing or rewarding.
                if(respMsg.eResultType != EResultType.OPEN_BOX){
                    return;
                }
                MainCopyLogic.UpdateGift();
                // Converts the one-based index to zero-based: box 2 reads rewardStarList[1]. The
                // star count is passed to the reward view as extra data.
                int starNum = m_WorldMapCfg.rewardStarList[m_Index-1];

                List<TagItemInfo> list = new List<TagItemInfo>();
                List<ItemVo> itemList = WorldMapCfgHelper.Instance.GetGiftList(m_WorldMapCfg, m_Index);
                for(int i=0; i<itemList.Count; i++)
                {
                    list.Add(itemList[i].itemInfo);
                }

                ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.Copy, list, true, string.Empty, null, true, null, true, false, new object[] { starNum }, true);
            });

    }

    public void Close()
    {
        if (CSharpFunctionToLua.Check("MapGiftLogic", "Close"))
        {
            CSharpFunctionToLua.CallLuaFunction("MapGiftLogic", "Close", new object[0]);
            return;
        }
        // Closes the view stored by InitView and clears the field.
        GameFramework.UIManager.Instance.CloseView( m_MapGiftView);
        m_MapGiftView = null;
    }
}
