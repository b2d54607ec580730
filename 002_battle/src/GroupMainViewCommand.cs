/*
 * Dispatches the group main screen's commands. The text of the message body is looked up in a
 * static table that maps names to indexes, and a switch on that index opens the matching view or
 * runs the matching handler. Names that are not in the table do nothing.
 */
using GameFramework;
using System.Collections.Generic;

public class GroupMainViewCommand : ControllerCommand
{
    /// <summary>
    /// Static, so it is shared by every command instance once it has been built.
    /// </summary>
    static Dictionary<string, int> commandIndexMap;
   public override void Execute(IMessage message)
    {
        string str = message.Body.ToString();
        if (str != null)
        {
            // Built lazily on the first Execute call with a non-null body text; later calls reuse
            // it.
            if(null == commandIndexMap)
            {
                // Holds ten entries, one per case below. Keys use the default case-sensitive
                // comparer, so "openshop" is not found.
                commandIndexMap = new Dictionary<string, int>(10) { 
                    {"OpenDonateView", 0 }, 
                    {"OpenShop", 1 }, 
                    {"OpenSkillLean", 2 }, 
                    {"OpenSkillDiscuss", 3 }, 
                    {"OpenGroupCopy", 4 }, 
                    {"OpenGroupSecret", 5 }, 
                    {"OpenGroupCompetition", 6 }, 
                    {"OpenLogView", 7 }, 
                    {"OpenManagerView", 8 }, 
                    {"OpenMemberView", 9 } 
                };
            }
            
            int commandIndex;
            // An unknown name skips the switch entirely.
            if (commandIndexMap.TryGetValue(str, out commandIndex))
            {
                // Example: the body "OpenShop" maps to 1 and opens the store of type
                // eStoreType.Union.
                switch (commandIndex)
                {
                    case 0:
                        // Handlers that take an argument receive null from this command.
                        GroupMainLogic.DonateHandler(null);
                        break;
                    case 1:
                        StoreMgr.instance.ShowStoreView(eStoreType.Union, true);
                        break;
                    case 2:
                        GroupSkillLogic.ShowLearnView();
                        break;
                    case 3:
                        GroupMainLogic.SkillDisscussHandler(null);
                        break;
                    case 4:
                        GroupCopyMainLogic.ShowGroupCopyUI();
                        break;
                    case 5:
                        GroupSecretEntryLogic.Show();
                        break;
                    case 6:
                        GCompMainLogic.Instance.ShowViewFromGroupMain();
                        break;
                    case 7:
                        GroupLogLogic.showLogView();
                        break;
                    case 8:
                        GroupMainLogic.ManageHandler(null);
                        break;
                    case 9:
                        GroupMemberListLogic.Show();
                        break;
                }               
            }
        }
    }
}
