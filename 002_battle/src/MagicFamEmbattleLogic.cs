/*
 * Prepares the single-team lineup screen for a magic-treasure dungeon and starts its battle.
 * ShowView sets up one shared static instance through the base Init and stores the level config.
 * The overridden hooks then load the lineup, either from the saved SecretArmy string or from a
 * restored formation, and track the chosen magic item. On challenge or back, sendAdjustArmyInfo
 * sends the lineup as a '|'-joined string. A challenge sends an enter-fight request, and a
 * successful reply loads the drop items and enters the battle scene. ControlSendMessage blocks
 * repeat challenges until a failure reply clears it. The lower helpers use reflection to scale
 * numeric attribute fields by per-ten-thousand buff values.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;
using System;
using System.Reflection;

/// <summary>
/// 法宝副本队伍
/// </summary>
public class MagicFamEmbattleLogic : EmbattleBaseLogic
{
    /// <summary>
    /// Level config stored by UpdateView. Its levelID goes to DefaultBeginBattleCallback, so
    /// UpdateView must run before a challenge.
    /// </summary>
    private CopyCfg m_CopyCfg;
    private tagPlayerData m_PlayerData;

    /// <summary>
    /// Result of Clone() on the chosen magic item. sendAdjustArmyInfo reads its modelId and level,
    /// and sends 0 for both while it is null.
    /// </summary>
    private tagItemData m_MagicData;

    #region 全局变量
    /// <summary>
    /// Set true when an enter-fight request goes out, and cleared by InitData and by a failed
    /// reply. While it is true, BeginBattleCallback does nothing, so one challenge cannot send two
    /// requests.
    /// </summary>
    bool ControlSendMessage;
    #endregion

    /// <summary>
    /// Read by getNumFieldDic: public and non-public instance fields, so static fields are never
    /// summed.
    /// </summary>
    BindingFlags m_BindingFlags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    /// <summary>
    /// Every ShowView call reuses this one instance, so its fields carry over from one opening to
    /// the next.
    /// </summary>
    static MagicFamEmbattleLogic m_CopyEmbattleLogic = new MagicFamEmbattleLogic();

    public static void ShowView(CopyCfg copyCfg)
    {
        // Most methods here start this way: when the Check call passes, the same arguments go to
        // CallLuaFunction and the C# body is skipped.
        if (CSharpFunctionToLua.Check("MagicFamEmbattleLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicFamEmbattleLogic", "ShowView", new object[] { copyCfg });
            return;
        }
        m_CopyEmbattleLogic.Init(copyCfg.levelType);
        m_CopyEmbattleLogic.UpdateView(copyCfg);
    }

    protected override void InitData()
    {
        if (CSharpFunctionToLua.Check("MagicFamEmbattleLogic", "InitData"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicFamEmbattleLogic", "InitData", new object[0]);
            return;
        }
        m_PlayerData = NSGameData.GameData.MainRole;

        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);

        InitDefaultData();
        // Clears the challenge guard so a reopened screen can challenge again, because the shared
        // instance keeps the flag from its last use.
        ControlSendMessage = false;
    }

    protected override void SetMagicAttribute(tagItemData magic = null)
    {
        if (CSharpFunctionToLua.Check("MagicFamEmbattleLogic", "SetMagicAttribute"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicFamEmbattleLogic", "SetMagicAttribute", new object[] { magic });
            return;
        }
        // With null, the main role's current magic is shown and stored but nothing is sent. A
        // passed magic is shown and stored, and the lineup is sent at once through
        // sendAdjustArmyInfo.
        if(magic == null)
        {
            tagItemData data = NSGameData.GameData.MainRole.GetMagic();
            m_EmbattleView.SetMagicAttribute(data);
            m_MagicData = data != null ? data.Clone() : null;
            
        }
        else
        {
            m_EmbattleView.SetMagicAttribute(magic);
            m_MagicData = magic.Clone();
            //调整布阵信息            
            sendAdjustArmyInfo();
        }
    }

    public void UpdateView(CopyCfg copyCfg)
    {
        if (CSharpFunctionToLua.Check("MagicFamEmbattleLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicFamEmbattleLogic", "UpdateView", new object[] { copyCfg });
            return;
        }
        m_CopyCfg = copyCfg;
    }

    /// <summary>
    /// 初始化布阵
    /// </summary>
    protected override void InitEmbattlePostionScene()
    {
        if (CSharpFunctionToLua.Check("MagicFamEmbattleLogic", "InitEmbattlePostionScene"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicFamEmbattleLogic", "InitEmbattlePostionScene", new object[0]);
            return;
        }
        // m_SelectList is replaced by the list from getFightHero, which then feeds both the total
        // power and the stance/fetter updates.
        m_SelectList.Clear();
        m_SelectList =  getFightHero();


        SetTotalFight(m_SelectList);

        UpdateStanceAndFetter(m_SelectList);
    }


    /// <summary>
    /// 获取需要显示的布阵上阵数据
    /// </summary>
    /// <returns></returns>
    public List<tagRoleData> getFightHero()
    {
        List<tagRoleData> selecteds = new List<tagRoleData>();
        //布阵点击过确定的
        string secretArmy = MagicFamDataHolder.Instance.getFirstData().SecretArmy;
        // SecretArmy holds the confirmed lineup. An empty or null value falls back to
        // RevertBattleFormation.
        if(!string.IsNullOrEmpty(secretArmy))
        {            
            //设置我方玩家主角  布阵数据展示
            selecteds.Add(NSGameData.GameData.MainRole);

            // Example: "A&0|B&3|501|4" splits into four segments. The last two are dropped, since
            // sendAdjustArmyInfo writes the magic id and level there. That leaves A at position 0
            // and B at position 3.
            string[] fightInfo = secretArmy.Split(new char[] { '|' });
            List < string > ids = fightInfo.ToList();
            if(ids.Count >= 2)
            {
                //去掉武器和法宝id
                ids.RemoveRange(ids.Count - 2, 2);

                Dictionary<string, int> devint = new Dictionary<string, int>();
                if(ids.Count > 0)
                {
                    for(int i = 0; i < ids.Count; i++)
                    {
                        // A segment without '&' takes its list index as its position, and a
                        // segment with more than one '&' is ignored. A repeated UUID makes
                        // Dictionary.Add throw, and a non-numeric position makes int.Parse throw.
                        string[] info = ids[i].Split(new char[] { '&' });
                        if(info.Length == 2)
                        {
                            devint.Add(info[0], int.Parse(info[1]));
                        }else if(info.Length == 1)
                        {
                            devint.Add(info[0], i);                            
                        }
                    }
                }

                if(devint.Count > 0)
                {                        
                    // Roles are added in eva's order, not in the saved order. Each match gets its
                    // saved Position written onto it, and a saved UUID not found in eva is
                    // dropped.
                    for(int i = 0; i < eva.Count; ++ i)
                    {
                        if (devint.ContainsKey(eva[i].UUID))
                        {
                            eva[i].Position = devint[eva[i].UUID];
                            selecteds.Add(eva[i]);
                        }
                    }                    
                }
            }

        }
        else
        {
            selecteds = RevertBattleFormation();
        }
 
        return selecteds;
    }

    /// <summary>
    /// 更新角色详情界面
    /// </summary>
    protected override void UpdateRolePanel()
    {
        if (CSharpFunctionToLua.Check("MagicFamEmbattleLogic", "UpdateRolePanel"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicFamEmbattleLogic", "UpdateRolePanel", new object[0]);
            return;
        }
        m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(m_PlayerData, m_CurrentEmbattlePos), GetEmbattleRoleInfoList(eva,m_CurrentEmbattlePos));
    }

    /// <summary>
    /// 挑战
    /// </summary>
    public override void BeginBattleCallback()
    {
        if (CSharpFunctionToLua.Check("MagicFamEmbattleLogic", "BeginBattleCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicFamEmbattleLogic", "BeginBattleCallback", new object[0]);
            return;
        }
        if(!ControlSendMessage)
        {
            //发送布阵调整接口！
            sendAdjustArmyInfo();
            // The lineup is sent before RequestCopyBattle, which is handed over as the callback
            // for the level in m_CopyCfg, so the lineup request is issued ahead of the enter-fight
            // request.
            DefaultBeginBattleCallback(m_CopyCfg.levelID, RequestCopyBattle);
        }
        
    }

    public override void BackCallback()
    {
        // The base handler runs before the Lua check, so it runs even when Lua takes over the
        // rest.
        base.BackCallback();

        if (CSharpFunctionToLua.Check("MagicFamEmbattleLogic", "BackCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicFamEmbattleLogic", "BackCallback", new object[0]);
            return;
        }

        //发送布阵调整接口！
        sendAdjustArmyInfo(); 
    }

    /// <summary>
    /// 挑战战役副本
    /// </summary>
    private void RequestCopyBattle()
    {        
        // The flag is raised before sending, so a second challenge tap while the request is
        // pending is ignored.
        ControlSendMessage = true;
        magicSecret.MagicSecretReqMsg m_Request = new magicSecret.MagicSecretReqMsg();
        m_Request.reqType = magicSecret.msRequestType.ENTER_MS_FIGHT;
        m_Request.dungeonId = UnendingWarLogic.GetCurDungeonKey();


        RequestSender.SendMessage<magicSecret.MagicSecretReqMsg, magicSecret.MagicSecretRspMsg>(MsgDef.Command.CS_MAGICSECRET_REQ, m_Request, delegate(int cmdId, int seqId, magicSecret.MagicSecretRspMsg responseMsg)
        {
            // Only a success reply to this same request type enters battle. Any other reply shows
            // an error and lowers the flag.
            if (responseMsg.reqType == magicSecret.msRequestType.ENTER_MS_FIGHT
                && responseMsg.rstType == magicSecret.msResultType.SUCCESS)
            {
                ControlSendMessage = true;

                MagicChapterInfo chaperInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
                if (chaperInfo != null && chaperInfo.SelectableDungeons != null)
                {
                    for (int i = 0; i < chaperInfo.SelectableDungeons.Count; i++)
                    {
                        // Drops come from the selectable dungeon whose key equals the requested
                        // dungeon id. Each is formatted as "itemID,itemNum", so item 7 with count
                        // 2 gives "7,2".
                        if (chaperInfo.SelectableDungeons[i].DungeonKey.Equals(m_Request.dungeonId))
                        {
                            List<TagItemInfo> list = chaperInfo.SelectableDungeons[i].DropItem;
                            if (list != null)
                            {
                                List<string> dropitems = new List<string>();
                                for (int j = 0; j < list.Count; j++)
                                {
                                    dropitems.Add(list[j].itemID + "," + list[j].itemNum);
                                }
                                BattleDataMgr.Instance.SetBattleItem(dropitems);
                            }
                        }

                    }
                }

                //战役副本进战斗相关信息:
                //不要特殊道具，就配置为没有，
                CopyCfg copycfg = CopyCfgHelper.Instance.GetCopyCfg(UnendingWarLogic.levelId);

                //掉落
                if (copycfg != null && (copycfg.coin != 0 || copycfg.playerExp != 0 || copycfg.heroExp != 0))
                {
                    // A level config with any nonzero coin, player exp or hero exp is logged as an
                    // error, and the special-item info is set to {"coin":"60","playerExp":"60"}.
                    // The doubled braces in the format string produce literal braces.
                    GameDebug.LogError("法宝秘境副本id" + UnendingWarLogic.levelId + ", 特殊物品掉落不为0！！！");
                    string specialInfo = "{{\"coin\":\"{0}\",\"playerExp\":\"{1}\"}}";
                    BattleDataMgr.Instance.SetESpecialItemInfo(string.Format(specialInfo, 60, 60));
                }

                // The battle parameters tie the fight to the current chapter, to the dungeon key
                // and to this screen's position key "magic_secret".
                BattleServer.BattleServerPara para = new BattleServer.BattleServerPara();
                para.copyId = copycfg.levelID;
                para.chapterID = UnendingWarLogic.entryChpterId.ToString();
                para.posTypeKey = this.GetPositionKey();
                para.optPara = UnendingWarLogic.GetCurDungeonKey();

                BattleDataMgr.Instance.RequestEnterBattle(copycfg,
                    GameFramework.GameSceneType.UnendingWar,
                    para,
                    () =>
                    {
                        // The lineup screen closes only when RequestEnterBattle invokes this
                        // callback.
                        this.Close();
                    }
                    );
            }
            else
            {
                // Config entry "93" is the fallback text, and result types not listed in the
                // switch keep it.
                string message = CodeChineseHelper.instance.GetCfg("93").Text;

                switch (responseMsg.rstType)
                {
                    case magicSecret.msResultType.CONDITION_UNREACH:
                        message = ChineseCfgHelper.instance.GetString("CONDITION_UNREACH");
                        break;
                    case magicSecret.msResultType.DATA_ERROR:
                        message = ChineseCfgHelper.instance.GetString("DATA_ERROR");
                        break;
                    case magicSecret.msResultType.LOW_LEVEL:
                        message = ChineseCfgHelper.instance.GetString("LOW_LEVEL");
                        break;
                    case magicSecret.msResultType.NO_EXCHANGE_BUFF:
                        message = ChineseCfgHelper.instance.GetString("NO_EXCHANGE_BUFF");
                        break;
                    case magicSecret.msResultType.NO_REWARD_BOX:
                        message = ChineseCfgHelper.instance.GetString("NO_REWARD_BOX");
                        break;
                    case magicSecret.msResultType.NO_REWARD_CAN_GET:
                        message = ChineseCfgHelper.instance.GetString("NO_REWARD_CAN_GET");
                        break;
                    case magicSecret.msResultType.NOT_ENOUGH_GOLD:
                        message = ChineseCfgHelper.instance.GetString("NOT_ENOUGH_GOLD");
                        break;
                    case magicSecret.msResultType.NOT_ENOUGH_STAR:
                        message = ChineseCfgHelper.instance.GetString("NOT_ENOUGH_STAR");
                        break;
                    case magicSecret.msResultType.TIMES_NOT_ENOUGH:
                        message = ChineseCfgHelper.instance.GetString("TIMES_NOT_ENOUGH");
                        break;
                }

                UIMsgTips.ShowText(message);
                // Lowers the guard so the player can challenge again after the error.
                ControlSendMessage = false;
            }
        });
    } 

    /// <summary>
    /// 格式化武将身上的buff
    /// </summary>
    /// <param name="armyInfo"></param>
    /// <param name="buffDatas"></param>
    /// <returns></returns>
    ArmyInfo FormatBuff2Hero(ArmyInfo armyInfo,List<BufferCfg> buffDatas)
    {
        // Buffs stack, each scaling the values already scaled by the earlier ones. Example: attack
        // 1000 with two buffs of 1000 becomes 1100, then 1210.
        if (buffDatas != null && buffDatas.Count > 0)
        {
            foreach (BufferCfg info in buffDatas)
            {
                string[] buffValue = info.BuffValue.Split(new char[] { '|' });
         
                // The second '|' segment of BuffValue holds the attribute deltas, so a BuffValue
                // without '|' makes buffValue[1] throw.
                AttrData attrData = AttributeHelper.ParseAttrInfo2Obj<AttrData>(buffValue[1]);

                if (armyInfo.Player != null)
                {
                    // Each call returns a new object from PlusAllFiledValue, which is assigned
                    // back. The player and every hero get the same deltas.
                    armyInfo.Player.AttrData = AddAttrData(armyInfo.Player.AttrData, attrData) as AttrData;
                }

                if (armyInfo.HeroList != null)
                {
                    foreach (ArmyHero hero in armyInfo.HeroList)
                    {
                        hero.AttrData = AddAttrData(hero.AttrData, attrData) as AttrData;
                    }
                }                


            }
        }
        return armyInfo;
    }

    /// <summary>
    /// 添加额外属性
    /// </summary>
    /// <param name="resource"></param>
    /// <param name="target"></param>
    object AddAttrData(AttrData resource, AttrData target)
    {
        return PlusAllFiledValue(resource, target);
    }


    /// <summary>
    /// 值相加  相应属性源+目标
    /// </summary>
    /// <param name="sourceValue"></param>
    /// <param name="targetValue"></param>
    /// <returns></returns>
    public object ValuePlus(object sourceValue, object targetValue)
    {
        // The source value's runtime type picks the branch, and targetValue is unboxed as that
        // same type, so both fields must share a numeric type. The target is per ten thousand:
        // source 200 with target 500 gives 200 * (500/10000 + 1) = 210.
        Type type = sourceValue.GetType();

        object result = null;
        //int属性源 + 万分比的目标
        if (type == typeof(int))
        {
            // Casting back to int truncates: 15 with a target of 500 gives 15.75, which is stored
            // as 15.
            int value = (int)((int)sourceValue * ((int)targetValue / 10000f + 1));
            result = value;
        }
        else if (sourceValue.GetType() == typeof(float))
        {
            float value = (float)((float)sourceValue * ((float)targetValue / 10000f + 1));
            result = value;
        }
        else if(sourceValue.GetType() == typeof(double))
        {
            double value = (double)((double)sourceValue * ((double)targetValue / 10000d + 1));
            result = value;
        }
        else if(sourceValue.GetType() == typeof(long))
        {
            long value = (long)((long)sourceValue * ((long)targetValue / 10000f + 1));
            result = value;
        }
        // Any other type returns null, and PlusAllFiledValue then leaves that field unchanged.
        // getNumFieldDic only passes the four handled types.
        return result;
    }

    /// <summary>
    /// 对象的属性，将与另一个同类型对象的属性求和
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    /// <returns>返回一个新的对象
    /// 参考 BeanCopyUtil.Clone的做法
    /// </returns>
    public object PlusAllFiledValue(object source, object target)
    {
        // Sums are written into the object returned by BeanCopyUtil.Clone, and that object is
        // returned. Fields are matched by name, and target fields with no numeric field of the
        // same name in the result are ignored.
        object result = BeanCopyUtil.Clone(source);

        Dictionary<string, FieldInfo> sourceInfos = getNumFieldDic(result);
        Dictionary<string, FieldInfo> targetInfos = getNumFieldDic(target);

        foreach (FieldInfo field in targetInfos.Values)
        {

            string name = field.Name;
            FieldInfo sourceFieldInfo = FieldTypeHelper.GetFieldByName(sourceInfos, name);
            if (sourceFieldInfo != null)
            {
                object target_value = field.GetValue(target);
                //获取result的源属性值
                object sourceValue = sourceFieldInfo.GetValue(result);

                object value = ValuePlus(sourceValue, target_value);
                if (value != null)
                {
                    sourceFieldInfo.SetValue(result, value);
                }
            }




        }

        return result;
    }

    /// <summary>
    /// 获取所有可相加的属性，主要是整形、浮点类型
    /// </summary>
    /// <param name="original"></param>
    /// <returns></returns>
    Dictionary<string, FieldInfo> getNumFieldDic(object original)
    {
        // Null input logs an error and returns null.
        if (original == null)
        {
            GameDebug.LogError("BeanCopyUtil::Clone original is null");
            return null;
        }
        Type type = original.GetType();
        Dictionary<string, FieldInfo> tempDic = null;

        FieldInfo[] fields = type.GetFields(m_BindingFlags);
        List<FieldInfo> infos = getNumFieldList(fields);

        tempDic = FieldTypeHelper.ArrayToDic(infos.ToArray());

        return tempDic;
    }

    /// <summary>
    /// 依据传进来的数组，将里面属性类型是int、float的属性取出出来，重新放到列表里去
    /// </summary>
    /// <param name="targetFields"></param>
    /// <returns></returns>
    static List<FieldInfo> getNumFieldList(FieldInfo[] targetFields)
    {
        List<FieldInfo> tempList = new List<FieldInfo>();
        //1.将里面的属性当中类型是【数值类型】的进行取出
        foreach (FieldInfo field in targetFields)
        {
             
            Type fieldType = field.FieldType;
            //将属性类型是int、float的属性取出出来
            if (fieldType == typeof(int) || fieldType == typeof(float) || fieldType == typeof(double) || fieldType == typeof(long))
            {
                tempList.Add(field);
            }
        }
        return tempList;
    }

    public  void sendAdjustArmyInfo()
    {
        // Builds "uuid&position|" for each hero, then appends the magic id and level. Heroes A at
        // 1 and B at 4 with magic 501 at level 3 give "A&1|B&4|501|3", and no heroes with no magic
        // give "0|0". Starting from null works because string concatenation treats null as empty.
        string buzhenInfo = null;
        //1.把上阵的角色

        for (int i = 1; i < m_SelectList.Count; i++)
        {
            buzhenInfo = buzhenInfo + m_SelectList[i].UUID + "&" + m_SelectList[i].Position + "|";
        }
        int magicId = 0;
        int magicLv = 0;

        if(m_MagicData != null)
        {
            int ddd = 1;
            // TryParse writes 0 on failure, so an unreadable level is sent as 0 despite the
            // starting value of 1.
            int.TryParse(m_MagicData.getExtendAttr(ItemBag.EItemAttributeType.Equip_Type_Lv), out ddd);
            magicId = m_MagicData.modelId;
            magicLv = ddd;
        }
        else
        {
            GameDebug.Log(" MagicFamDataHolder.Instance.getFirstData().secretArmy   is null");
            
        }

        buzhenInfo = buzhenInfo + magicId+ "|";
        buzhenInfo = buzhenInfo + magicLv + string.Empty;
                
        NetMsg_UnendingWar.AdjustArmy(buzhenInfo);

    }

    protected override BattleCommon.eBattlePositionType GetPositionType()
    {
        return BattleCommon.eBattlePositionType.eBattle_MagicSecret;
    }

    protected override string GetPositionKey()
    {
        // The same key is passed as posTypeKey when entering battle.
        return "magic_secret";
    }
}
