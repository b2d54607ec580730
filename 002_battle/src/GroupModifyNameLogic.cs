/*
 * Connects the rename dialog. A close-button click clears the stored subscriptions. A confirm
 * click sends a Modify_Group_Name request built from the input's current text. On success it shows
 * the server's tip, stores the name in the creation draft, refreshes the main and settings logics
 * and closes the dialog. On failure nothing happens here.
 */
using System;
using FRP;
using GameFramework;
using groupproto;
using UnityEngine;


public class GroupModifyNameLogic
{
    private static Action ChangeNameBtnEvt;

    public static void InitChangeView(IGroupModifyNameView view)
    {
        if (CSharpFunctionToLua.Check("GroupModifyNameLogic", "InitChangeView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupModifyNameLogic", "InitChangeView", view);
            return;
        }
        
        if (view == null)
        {
            return;
        }

        ChangeNameBtnEvt = ChangeNameBtnEvt.DoOnceNull();

        // Here isClose is checked before clearing, so a closing notification leaves the
        // subscriptions in place.
        ChangeNameBtnEvt += view.OncloseBtnClick.Subscribe((arg1, isClose) => {
            if (isClose) {
                return;
            }
            ChangeNameBtnEvt = ChangeNameBtnEvt.DoOnceNull();
        });

        // The streamed groupName is not used; the request reads view.GroupName when it is sent.
        ChangeNameBtnEvt += view.OnChangeNameClick.Subscribe((groupName, isClose) => {
            if (isClose) {
                return;
            }
            reqGroupNameModify(view);
        });
    }

    static void reqGroupNameModify(IGroupModifyNameView view)
    {
        // The name is captured before sending, so the success handler stores the value that was
        // sent.
        string name = view.GroupName;
        GroupBaseMgrCommonReqMsg reqMsg = NetMsg_GroupBase.getCommonReqMsg(RequestType.Modify_Group_Name);
        ModifyGroupNameReqMsg modifyGroupNameReq = new ModifyGroupNameReqMsg();
        modifyGroupNameReq.groupName = name;
        reqMsg.modifyGroupNameReq = modifyGroupNameReq;
        Action<GroupBaseMgrCommonRspMsg> rspHandle = delegate(GroupBaseMgrCommonRspMsg resp){
            if (resp.isSuccess) {
                UIMsgTips.ShowText(resp.tipMsg);
                GroupCreationLogic.setCreateName(name);
                GroupMainLogic.fireDataUpdate();
                GroupSettingLogic.fireDataUpdate();
                UIManager.Instance.CloseView(GroupModifyNameView.GetViewID());
            }
        };
        // rspHandle runs when the response arrives, not during this call.
        NetMsg_GroupBase.Send(reqMsg, rspHandle);
    }
}
