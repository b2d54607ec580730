/*
 * Builds the model-first-logo log line. init fills the properties with the time, fixed
 * identifiers, network type and client version. getLogValue substitutes them into the
 * pipe-separated template and wraps the result in a one-element JSON array holding headers and
 * body.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using CONFIG_VersionInfo;

public class ModelFirstLogoLog : LogInterface
{
    #region Properties

    public string printTime { get; set; }

    /// <summary>
    /// 日志名
    /// </summary>
    public string logName { get; set; }

    public string topicId { get; set; }

    public string platform { get; set; }

    public string versionNo { get; set; }

    public string netType { get; set; }

    /// <summary>
    /// Tokens that match a non-null property name are replaced by its value, others such as
    /// model_first_logo and 1 are copied literally, and printTime appears twice.
    /// </summary>
    private const string template = "printTime|logName||printTime|topicId|||||||platform|||versionNo|||||||||netType|model_first_logo||1|";
    #endregion
    #region Method
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void init()
    {
        printTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        logName = "dynamic_4";
        topicId = "368";
        platform = "5";
        PhoneInfoObject phoneInfo = LogService.getPhoneInfo();
        netType = phoneInfo.NetType;
        VersionInfo vinfo = VersionInfoHelper.GetVersionInfoCfg();
        // For example, main 1, sub 2, third 3 and patch 4 give "1.2.3_4".
        versionNo = vinfo.main + "." + vinfo.sub + "." + vinfo.third + "_" + vinfo.patch;
    }

    /// <summary>
    /// 获得日志值
    /// </summary>
    /// <returns></returns>
    public string getLogValue()
    {
        Dictionary<string, string> dictionary = ParseClassValue<ModelFirstLogoLog>.Instance.ParseObjectValue<ModelFirstLogoLog>(this);
        string logValue = ParseClassValue<ModelFirstLogoLog>.Instance.ParseLogTemplate(template, dictionary);
        JsonData bodyJson = new JsonData();
        JsonData headJson = new JsonData();
        headJson["versions"] = ResourceUpdateManager.Instance.GetVersionInfo();
        headJson["project"] = LogService.GAMENAME;
        bodyJson["headers"] = headJson;
        bodyJson["body"] = logValue;
        // The payload is an array, which here holds the single entry.
        JsonData[] jsondatas = new JsonData[1];
        jsondatas.SetValue(bodyJson, 0);
        string result = LitJson.JsonMapper.ToJson(jsondatas);
        Debug.Log("ModelFirstLogoLog:" + result);
        return result;
    }

    #endregion
}
