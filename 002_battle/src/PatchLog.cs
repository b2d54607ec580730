/*
 * Builds the patch log line that is sent through LogMgr. setPatch supplies the operation type and
 * detail text, and init fills the device, SDK, account and version fields. getLogValue maps the
 * properties into the template and wraps the result in a one-element JSON array holding headers
 * and body. LogMgr calls init itself just before getLogValue, and init leaves optype and patchLog
 * untouched, so setPatch must be called before the log is sent.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class PatchLog : LogInterface
{
    #region Properties

    public string printTime { get; set; }
    public string regChannelId_uid { get; set; }
    public string accountId { get; set; }
    public string subChannelId { get; set; }
    public string phoneOp { get; set; }
    public string netType { get; set; }
    public string phoneType { get; set; }
    public string clientVersion { get; set; }
    public string clientIp { get; set; }
    public string imei { get; set; }
    public string imac { get; set; }
    public string sdkVersion { get; set; }
    public string sdk_id { get; set; }
    public string optype { get; set; }
    public string adLinkId { get; set; }
    public string zoneId { get; set; }

    /// <summary>
    /// Fields such as zoneId, subChannelId and sdkVersion appear twice. If optype or patchLog is
    /// still null, their names are written literally in place of values.
    /// </summary>
    private const string template = "printTime|core_client|zoneId|printTime|patch|zoneId|regChannelId_uid|accountId|subChannelId|subChannelId|5||phoneOp|netType|phoneType|clientVersion|clientIp|imei|imac|sdkVersion|sdk_id|sdkVersion||optype||1|patchLog|adLinkId";

    public string patchLog { get; set; }

    #endregion

    #region Method

    /// <summary>
    /// 日志调用方法 model_update|ios_upgrade|failReason|downSize|downTime
    /// </summary>
    public void setPatch(string optype, string patchLog)
    {
        this.optype = optype;
        this.patchLog = patchLog;
    }


    #endregion

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void init()
    {
        //获取型号等基础信息
        PhoneInfoObject phoneInfo = LogService.getPhoneInfo();
        // parseString turns missing device values into empty strings, so the matching template
        // fields come out empty instead of as token names.
        this.imei = LogService.parseString(phoneInfo.Imei);
        this.clientIp = LogService.parseString(phoneInfo.Ip);
        this.imac = LogService.parseString(phoneInfo.Mac);
        this.phoneOp = LogService.parseString(phoneInfo.Carrier);
        this.phoneType = LogService.parseString(phoneInfo.DeviceModel);
        this.netType = LogService.parseString(phoneInfo.NetType);
        this.zoneId = "0";
        this.clientVersion = ResourceUpdateManager.Instance.GetVersionInfo();
        //获取SDK初始化数据
        SDKMgr sdkManager = SDKMgr.GetInstance();
        // Without an account id, both account fields are empty. Otherwise the uid is the channel
        // id and the account id joined by an underscore, so channel 12 and account abc give
        // "12_abc".
        if (!StringUtils.isEmpty(NSGameData.GameData.AccountId))
        {
            this.accountId = NSGameData.GameData.AccountId;
            this.regChannelId_uid = sdkManager.ChannelId + "_" + accountId;
        }
        else
        {
            this.accountId = string.Empty;
            this.regChannelId_uid = string.Empty;
        }
        this.sdkVersion = LogService.parseString(sdkManager.Version);
        this.sdk_id = LogService.parseString(sdkManager.AppId);
        this.subChannelId = sdkManager.SubChannelId.ToString();
        //额外参数
        this.adLinkId = string.Empty;
        // This is local time in year-month-day hour:minute:second form.
        this.printTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// 获得日志值
    /// </summary>
    /// <returns></returns>
    public string getLogValue()
    {
        Dictionary<string, string> dictionary = ParseClassValue<PatchLog>.Instance.ParseObjectValue<PatchLog>(this);

        string logValue = ParseClassValue<PatchLog>.Instance.ParseLogTemplate(template, dictionary);

        JsonData bodyJson = new JsonData();
        JsonData headJson = new JsonData();
        headJson["versions"] = ResourceUpdateManager.Instance.GetVersionInfo();
        headJson["project"] = LogService.GAMENAME;
        bodyJson["headers"] = headJson;
        bodyJson["body"] = logValue;
        JsonData[] jsondatas = new JsonData[1];
        jsondatas.SetValue(bodyJson, 0);
        string result = LitJson.JsonMapper.ToJson(jsondatas);
        Debug.Log("PatchLog:" + result);
        return result;
    }

}
