/*
 * Lazy singleton whose private constructor calls AnySDK.getInstance().init with the key, secret,
 * private key and login server fields, so the first getInstance call performs the SDK
 * initialization once.
 */
using anysdk;
using UnityEngine;

public class Init
{
    static Init _instance;
    string appKey = "YOUR_APP_KEY";
    string appSecret = "YOUR_APP_SECRET";
    string privateKey = "YOUR_PRIVATE_KEY";
    string oauthLoginServer = "http://oauth.anysdk.com/api/OauthLoginDemo/Login.php";
    private Init()
    {
        AnySDK.getInstance().init(appKey, appSecret, privateKey, oauthLoginServer);
    }
    public static Init getInstance()
    {
        if(_instance == null)
        {
            _instance = new Init();
        }
        return _instance;
    }
}
