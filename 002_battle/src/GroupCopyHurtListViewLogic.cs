/*
 * Asks the server for a map's group damage ranking and shows it. Show checks for a Lua override
 * first; otherwise it stores the map id in a static field and sends GET_GROUP_HURT_RANK. On a
 * successful reply the ranking list is sorted in place and GroupCopyHurtListView opens with
 * viewInitFunc. That function wires the close button and passes the sorted list to the view. A
 * failed reply shows nothing.
 */
using System;
using System.Collections.Generic;
using GroupCopyCmd;
using GameFramework;

public class GroupCopyHurtListViewLogic
{

    /// <summary>
    /// Static, so the latest Show call sets the map id used by the next request.
    /// </summary>
    private static string mapID;

    private List<ArmyHurtStruct> hurtRank;

    #region comparator
    private class HurtDataComparator : IComparer<ArmyHurtStruct>
    {

        /// <summary>
        /// Higher damage comes first; equal damage puts the earlier killTime first. For example,
        /// two entries with 500 damage and killTimes 20 and 30 sort with the 20 entry first.
        /// Entries equal in both fields compare as 0.
        /// </summary>
        public int Compare(ArmyHurtStruct o1, ArmyHurtStruct o2)
        {
            if(o1.damage>o2.damage)
            {
                return -1;
            }
            if((o1.damage==o2.damage) && (o1.killTime<o2.killTime))
            {
                return -1;
            }
            if((o1.damage==o2.damage) && (o1.killTime==o2.killTime))
            {
                return 0;
            }
            return 1;
        }
    }

    #endregion

    private static HurtDataComparator itemComparator = new HurtDataComparator();
    private static GroupCopyHurtListViewLogic damageRankLogic = new GroupCopyHurtListViewLogic();

    public static void Show(string id)
    {
	    if (CSharpFunctionToLua.Check("GroupCopyHurtListViewLogic", "Show"))		
	    {			
			CSharpFunctionToLua.CallLuaFunction("GroupCopyHurtListViewLogic", "Show", new object[] { id } );		
		}		
		else		
		{
        mapID = id;

        damageRankLogic.reqShowData();
		}
    }

    #region private function

    private void reqShowData()
    {
        var msg = NetMsg_GroupCopyCmd.getCmdReqMsg(GroupCopyReqType.GET_GROUP_HURT_RANK);
        msg.id = mapID;

        Action<GroupCopyCmdRspMsg> recallFunc = (rsp) =>
        {
            if (rsp.isSuccess)
            {
                initDataAndSort(rsp.hurtRank.rankData);

                // The view's init callback is taken from the shared instance whose hurtRank was
                // just sorted.
                GroupCopyHurtListView.Show(damageRankLogic.viewInitFunc);
            }
        };

        NetMsg_GroupCopyCmd.send(msg, recallFunc);
    }

    private void viewInitFunc(GroupCopyHurtListView view)
    {
        view.SetCloseDelegate(()=> {

            UIManager.Instance.CloseView(view);
        });

        view.UpdateView(hurtRank);
    }

    private void initDataAndSort(List<ArmyHurtStruct> rankData)
    {
        // Keeps a reference to the list from the response and sorts it in place.
        hurtRank = rankData;
        hurtRank.Sort(itemComparator);
    }

    #endregion
}
