using LitJson;
using UnityEngine;
/// <summary>
/// InnitResult fills only channelId.
/// </summary>
public class QUICKSDKLoginCallbackResult
{
    public string loginres;
    public string userId;
    public string token;
    public string channelId;
}
