/*
 * Sends a one-key reward claim of a given type and handles the reply in one callback. On success,
 * each returned reward item is converted to TagItemInfo and shown in the common reward view, and
 * the caller's successClickBtnAction runs from that view's callback. On any other result a tip
 * text is chosen and shown. A null reply does nothing.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using ICSharpCode.SharpZipLib.Core;
using LitJson;
using LumenWorks.Framework.IO.Csv;
using ProtoBuf;
using Task;
using UIEventSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class NetMsg_OneKeyReward
{
    public static void SendOneKeyRewardMsg(OneKeyRewardType type, System.Action successClickBtnAction)
    {
        OneKeyGetRewardRequest msg = new OneKeyGetRewardRequest();
        msg.oneKeyType = type;
        System.Action<int, int, OneKeyGetRewardResponse> onResponse = delegate(int cmd, int sseqID, OneKeyGetRewardResponse arg)
        {

            if (arg != null)
            {
                if (arg.result == OneKeyResultType.OKRT_SUCCESS) //领取成功
                {
                    var rewardItems = arg.rewardItems;

                    // Collects the converted items in reply order for the reward view.
                    List<TagItemInfo> shuzhuanchibang = new List<TagItemInfo>();

                    for (int i = 0; i < rewardItems.Count; i++)
                    {
                        // ToNoOptObj converts each raw reward entry into a TagItemInfo for the
                        // reward view.
                        TagItemInfo itemData = DataSynHelper.ToNoOptObj<TagItemInfo>(rewardItems[i]);
                        shuzhuanchibang.Add(itemData);
                    }

                    ShowRewardLogic.ShowRewardView
                        (
                            CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common,
                            shuzhuanchibang,
                            true,//不需要翻牌
                            "",
                             () =>
                             {
                                 // The caller's action is passed through DoOnceNull from the
                                 // view's callback rather than invoked directly.
                                 DelegateExtension.DoOnceNull(successClickBtnAction);
                             }
                        );
                }
                else
                {
                    // Starts from the generic failure text 109; only the four result types below
                    // replace it, so any other failure code shows text 109.
                    string tips = CodeChineseHelper.instance.GetCfg("109").Text;
                    switch (arg.result)
                    {
                        case OneKeyResultType.OKRT_NO_IN_ONE_KEY_TIME:
                            {
                                tips = CodeChineseHelper.instance.GetCfg("93").Text;//"领取失败:一键领取时间未到"
                                break;
                            }
                        case OneKeyResultType.OKRT_NOT_ENOUGH_DAILYEVENT:
                            {
                                tips = CodeChineseHelper.instance.GetCfg("110").Text;
                                break;
                            }
                        case OneKeyResultType.OKRT_NOT_ENOUGH_WJPQUEST:
                            {
                                tips = CodeChineseHelper.instance.GetCfg("111").Text;
                                break;
                            }
                        case OneKeyResultType.OKRT_NOT_ENOUGH_INGAMEQUEST:
                            {
                                tips = CodeChineseHelper.instance.GetCfg("112").Text;
                                break;
                            }
                    }

                    UIMsgTips.Show(tips);
                }
            }

        };
        System.Action<int, string> failed = null;
        // No failure callback is given, and the last argument is false here while the notice
        // request passes true.
        RequestSender.SendMessage<OneKeyGetRewardRequest, OneKeyGetRewardResponse>(MsgDef.Command.MethodId_OneKeyGetReward, msg, onResponse, failed, false);
    }
}
