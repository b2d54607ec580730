/*
 * Holds client, device, channel and account values as auto-properties on one shared instance.
 * parseToJson serialises them with LitJson's JsonMapper, so the JSON keys are the property names.
 */
using UnityEngine;
using LitJson;

public class ClientInfo
{
    /// <summary>
    /// Created eagerly, so the null branch in getInstance runs only if the field is cleared
    /// elsewhere.
    /// </summary>
    private static ClientInfo _instance = new ClientInfo();

    public static ClientInfo getInstance()
    {
        if (_instance == null)
        {
            _instance = new ClientInfo();
        }
        return _instance;
    }
    /**
     * 平台
     */
    public string channel
    {
        set;
        get;
    }

    public string channelId
    {
        set;
        get;
    }

    public string subChannelId
    {
        set;
        get;
    }


    //操作系统
    public string clientPlatForm
    {
        set;
        get;
    }
    //联网方式:mobile,apn,cmnet,wifi
    public string netType
    {
        set;
        get;
    }
    // 游戏版本号
    public string clientVersion
    {
        set;
        get;
    }

    public string phoneType
    {
        set;
        get;
    }

    public string clientIp
    {
        set;
        get;
    }

    public string imei
    {
        set;
        get;
    }

    public string imac
    {
        set;
        get;
    }

    // mobile
    public string phoneOp
    {
        set;
        get;
    }

    // sdk版本
    public string sdkVersion
    {
        set;
        get;
    }

    public string systemVersion
    {
        set;
        get;
    }

    //登录时候的账号id
    public string accountId
    {
        set;
        get;
    }

    //android传入不同的渠道信息
    public string adLinkId
    {
        set;
        get;
    }

    //android包名
    public string packageName
    {
        set;
        get;
    }

    public string sess
    {
        set;
        get;
    }

    public string uin
    {
        set;
        get;
    }

    public string yjChannelId
    {
        set;
        get;
    }

    //验证
    public string validate
    {
        get;
        set;
    }

    public string parseToJson()
    {
        // JsonMapper reflects over the public properties, so renaming or adding one changes the
        // JSON that is produced.
        return JsonMapper.ToJson(this);
    }
}
