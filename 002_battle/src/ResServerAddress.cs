/*
 * Stores and reads the three version server addresses as one JSON object with the keys main, sub
 * and third. SaveFile writes that object to ResServerAddress.json in the Resources folder under
 * Application.dataPath. GetAddress loads the same name back as a TextAsset through Resources.Load.
 * GetAddressNoOut wraps GetAddress in an object array for callers that can't use out parameters.
 */
using System;
using System.IO;
using UnityEngine;
using LitJson;

public class ResServerAddress
{
    /// <summary>
    /// 主服务器ip(如果服务器更换了DataGet工程中文件Load.lua的文件名也需要更换)
    /// </summary>
    private const String MAIN_ADDRESS_NAME = "main";
    /// <summary>
    /// 新服务器ip1
    /// </summary>
    private const String SUB_ADDRESS_NAME = "sub";
    /// <summary>
    /// 新服务器ip2
    /// </summary>
    private const String THIRD_ADDRESS_NAME = "third";
    /// <summary>
    /// 存储地址
    /// </summary>
    public const String SAVE_FILE_PATH = "/Resources/ResServerAddress.json";
    public static void SaveFile(String mainAddress, String subAddress, String thirdAddress)
    {
        String path = Application.dataPath + SAVE_FILE_PATH;
        JsonData value = new JsonData();
        value[MAIN_ADDRESS_NAME] = mainAddress;
        value[SUB_ADDRESS_NAME] = subAddress;
        value[THIRD_ADDRESS_NAME] = thirdAddress;

        // FileMode.Create truncates an existing file, so each save fully replaces all three
        // addresses.
        using (FileStream fs = new FileStream(path, FileMode.Create))
        {
            StreamWriter sw = new StreamWriter(fs);
            sw.WriteLine(LitJson.JsonMapper.ToJson(value));
            sw.Flush();
            sw.Close();
        }
    }

    public static object[] GetAddressNoOut()
    {
        String mainAddress = String.Empty;
        String subAddress = String.Empty;
        String thirdAddress = String.Empty;
        GetAddress(out mainAddress, out subAddress, out thirdAddress);
        // The order is fixed: index 0 is main, 1 is sub and 2 is third.
        return new object[]{mainAddress,subAddress,thirdAddress};
    }
    /// <summary>
    /// 取到地址
    /// </summary>
    /// <param name="mainAddress"></param>
    /// <param name="subAddress"></param>
    /// <param name="thirdAddress"></param>
    public static void GetAddress(out String mainAddress, out String subAddress, out String thirdAddress)
    {
        mainAddress = String.Empty;
        subAddress = String.Empty;
        thirdAddress = String.Empty;
        TextAsset text = Resources.Load("ResServerAddress", typeof(TextAsset)) as TextAsset;
        // A missing or empty asset logs an error and returns all three outputs as empty strings.
        if (text == null || (text != null && String.IsNullOrEmpty(text.text)))
        {
            Debug.LogError("不存在版本认证服地址");
            return;
        }

        // All three keys are read without a presence check.
        JsonData jdt = LitJson.JsonMapper.ToObject(text.text);
        mainAddress = jdt[MAIN_ADDRESS_NAME].ToString();
        subAddress = jdt[SUB_ADDRESS_NAME].ToString();
        thirdAddress = jdt[THIRD_ADDRESS_NAME].ToString();
        //配置可临时更换IP
        mainAddress = String.Format("http://{0}:{1}/FSVerWeb-0.0.1-SNAPSHOT/service",GlobalDefine.ServerAddress.updateIP,GlobalDefine.ServerAddress.updatePort);
        // Main and sub both end up as the same URL built from the GlobalDefine.ServerAddress
        // update IP and port. Only third keeps the value read from the JSON.
        subAddress = String.Format("http://{0}:{1}/FSVerWeb-0.0.1-SNAPSHOT/service", GlobalDefine.ServerAddress.updateIP, GlobalDefine.ServerAddress.updatePort);
    }
}
