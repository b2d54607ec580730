/*
 * Connects the guild icon picker's event streams to actions. ChangeIconBtnEvt holds the
 * unsubscribe actions that Subscribe returns. Each init method first clears it with DoOnceNull and
 * then adds two subscriptions: icon clicks and close-button clicks. Every handler clears
 * ChangeIconBtnEvt again as soon as it fires, so one set of subscriptions serves one event.
 * InitCreateIconSelectReactiveEvt applies the chosen icon to both the group settings and the
 * creation draft and refreshes three logics. InitGroupIconSelectReactiveEvt only updates the
 * creation draft.
 */
using System;
using UnityEngine;
using FRP;
using GameFramework;


public class GroupModifyIconLogic
{
    /// <summary>
    /// One field is shared by both init methods, so initializing either picker drops the
    /// subscriptions the other one made.
    /// </summary>
    private static Action ChangeIconBtnEvt;

    public static void InitCreateIconSelectReactiveEvt(IGroupModifyIconView view)
    {
        if (CSharpFunctionToLua.Check("GroupModifyIconLogic", "InitCreateIconSelectReactiveEvt"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupModifyIconLogic", "InitCreateIconSelectReactiveEvt", view);
            return;
        }
        
        if (view == null)
        {
            return;
        }

        // Clearing before subscribing keeps handlers from an earlier init attached to no view.
        ChangeIconBtnEvt = ChangeIconBtnEvt.DoOnceNull();

        ChangeIconBtnEvt += view.IconClicked.Subscribe((iconId, isClose) => {
            // The subscriptions are cleared before isClose is checked, so even a closing
            // notification ends them.
            ChangeIconBtnEvt = ChangeIconBtnEvt.DoOnceNull();
            
            if (isClose) {
                return;
            }

            // iconId is the config Id as a string, as the view sends it.
            GroupSettingLogic.ChangeGroupIcon(iconId);
            GroupCreationLogic.setCreateIcon(iconId);

            // The picker closes before the three data-update events fire.
            UIManager.Instance.CloseView((ViewID)GroupModifyIconView.GetViewID);
			
			GroupMainLogic.fireDataUpdate();
			GroupSettingLogic.fireDataUpdate();
			GroupCreationLogic.fireDataUpdate();
            
        });

        ChangeIconBtnEvt += view.OncloseBtnClick.Subscribe((btn, isClose) => {
            ChangeIconBtnEvt = ChangeIconBtnEvt.DoOnceNull();
            
            if (isClose) {
                return;
            }
            UIManager.Instance.CloseView(GroupModifyIconView.GetViewID);
        });
    }

    /// <summary>
    /// Creation-only variant. It does not call GroupSettingLogic.ChangeGroupIcon and only refreshes
    /// GroupCreationLogic.
    /// </summary>
    public static void InitGroupIconSelectReactiveEvt(IGroupModifyIconView view){
		if (view == null){
			return;
		}

		ChangeIconBtnEvt = ChangeIconBtnEvt.DoOnceNull();
		
		ChangeIconBtnEvt += view.IconClicked.Subscribe((iconId, isClose) => {
			ChangeIconBtnEvt = ChangeIconBtnEvt.DoOnceNull();
			
			if (isClose) {
				return;
			}
			
			GroupCreationLogic.setCreateIcon(iconId);
			
			UIManager.Instance.CloseView(GroupModifyIconView.GetViewID);

			GroupCreationLogic.fireDataUpdate();
		});

		ChangeIconBtnEvt += view.OncloseBtnClick.Subscribe((btn, isClose) => {
			ChangeIconBtnEvt = ChangeIconBtnEvt.DoOnceNull();
			
			if (isClose) {
				return;
			}
			UIManager.Instance.CloseView(GroupModifyIconView.GetViewID);
		});
	}
}
